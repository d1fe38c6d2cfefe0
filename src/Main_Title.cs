/*
 * Runs the title screen: Awake loads game data and hands the camera-fade texture to iTween, and
 * Start sets volumes and texts, then starts a camera fade-in, a scrolling background sequence and,
 * off Android, a server version query. MyProcess gates input: the fade-in or the version check
 * moves it from Ready to Standby, and only in Standby does NextScene act. A tap then opens name
 * entry when no role name is stored, or fades out and loads the next scene; either path sets wait,
 * so later taps are ignored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Parse;
using System.Threading.Tasks;


public class Main_Title : MonoBehaviour {

	/// <summary>
	/// Ready blocks taps until a coroutine moves it to Standby, Standby accepts one tap, and wait
	/// blocks taps for good.
	/// </summary>
	public enum Process{
		Ready,
		Standby,
		NewAccount,
		wait,
	}

	Process MyProcess;

	public Texture2D cameraTexture;
	public GameObject StaffView;

	public Image BG;
	public AudioClip SE_Select;
	public AudioClip SE_InGame;
	public AudioClip SE_OK;
	public AudioSource SE_AudioPlayer;
	public AudioSource BG_AudioPlayer;
	public Animator Cat;

	public Image OKImage;
	public Image BtnOKImage;
	public Image NewBG1;
	public Image NewBG2;
	/// <summary>
	/// Number of the next background sprite; MapChange keeps it cycling through 1 to 6.
	/// </summary>
	int MapNum;


	public GameObject InputUI;//輸入暱稱UI
	public Button btn_OK;
	public Text InputInfo;
	public InputField NameInputField;
	public Text AgreeInfo;
	public GameObject CheckAgree;

	public MessageBox MyMessage;

	bool IAgree;
	//-------------------------------------
	private string EnterName = string.Empty;
	//-------------------------------------
	Vector3 MapStart = new Vector3(170,0,0);
	/// <summary>
	/// Backgrounds slide linearly from x = 170 to x = -170 in world position.
	/// </summary>
	Vector3 MapEnd = new Vector3(-170,0,0);

	public GameObject InputNameField;

	void Awake() {
		//設定幀數
		Application.targetFrameRate =60;

		//讀取遊戲資料
		GameData.DataInitialLoad ();

		//紋理
		iTween._cameraTexture = cameraTexture;
	}

	void Start () {

		// Reset on every launch, so only the current version check can set it to 1.
		PlayerPrefs.SetInt ("InReview", 0);
		CheckAgree.SetActive (true);
		IAgree = true;

		//審核狀態確認 Android不用
		if(Application.platform!=RuntimePlatform.Android) {
			StartCoroutine("checkInReview");
		}

		//---------hideInput-------------
		TouchScreenKeyboard.hideInput = false;

		//音量開關設計
		AudioPlayerSet();
		//語系設計
		LanguageSet();

		//進入場景
		StartCoroutine(InScene ());

		Cat.Play("Maincat_Run");
		Cat.speed = 0.5f;
		// The integer overload excludes 7, so the first background is one of MBG2 to MBG6.
		MapNum = Random.Range (2, 7);
		StartCoroutine ("ChangeBGAni");

        print("ParseID:" + PlayerPrefs.GetString("ParseID"));
    }


    /// <summary>
    /// Alternates NewBG2 and NewBG1 over six passes. Each pass places one background at MapStart,
    /// loads sprite MBG&lt;MapNum&gt;, advances MapNum and scrolls it for 5 seconds. It starts
    /// fading after 4 seconds, so each background overlaps the next for one second. Starting at
    /// MapNum 5, the sprites run MBG5, MBG6, MBG1, MBG2, MBG3, MBG4. Five 4-second waits plus a
    /// final 5-second wait make 25 seconds before the cat switches to its standby animation at
    /// normal speed.
    /// </summary>
    private System.Collections.IEnumerator ChangeBGAni(){
		float MapSpeed = 5;

		//啟用空背景 設定起始位置
		NewBG2.rectTransform.position = MapStart;
		//更換貼圖
		NewBG2.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		// MapChange runs after the load, so the following pass picks up the next sprite.
		MapChange ();
		//開啟空背景移動
		iTween.MoveTo (NewBG2.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));

		yield return new WaitForSeconds (MapSpeed-1);

		//淡出地圖
		NewBG2.CrossFadeColor (GameData.ColorNO, 1, true, true);
		//-----------------------------------
		//啟用空背景 設定起始位置
		NewBG1.rectTransform.position = MapStart;
		//更換貼圖
		NewBG1.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		MapChange ();
		//開啟空背景移動
		iTween.MoveTo (NewBG1.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));

		yield return new WaitForSeconds (MapSpeed-1);

		//淡出地圖
		NewBG1.CrossFadeColor (GameData.ColorNO, 1, true, true);

		//-----------------------------------
		//啟用空背景 設定起始位置
		NewBG2.rectTransform.position = MapStart;
		//淡入新地圖
		NewBG2.CrossFadeColor (GameData.ColorON, 1, true, true);
		//更換貼圖
		NewBG2.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		// From the third pass on, the reused background was faded out earlier, so the fade-in
		// above restores it before it scrolls again.
		MapChange ();
		//開啟空背景移動
		iTween.MoveTo (NewBG2.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));

		yield return new WaitForSeconds (MapSpeed-1);

		//淡出地圖
		NewBG2.CrossFadeColor (GameData.ColorNO, 1, true, true);
		//-----------------------------------
		//啟用空背景 設定起始位置
		NewBG1.rectTransform.position = MapStart;
		//淡入新地圖
		NewBG1.CrossFadeColor (GameData.ColorON, 1, true, true);
		//更換貼圖
		NewBG1.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		MapChange ();
		//開啟空背景移動
		iTween.MoveTo (NewBG1.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));

		yield return new WaitForSeconds (MapSpeed-1);

		//淡出地圖
		NewBG1.CrossFadeColor (GameData.ColorNO, 1, true, true);
		//-----------------------------------
		//啟用空背景 設定起始位置
		NewBG2.rectTransform.position = MapStart;
		//淡入新地圖
		NewBG2.CrossFadeColor (GameData.ColorON, 1, true, true);
		//更換貼圖
		NewBG2.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		MapChange ();
		//開啟空背景移動
		iTween.MoveTo (NewBG2.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));

		yield return new WaitForSeconds (MapSpeed-1);

		//淡出地圖
		NewBG2.CrossFadeColor (GameData.ColorNO, 1, true, true);
		//-----------------------------------
		//啟用空背景 設定起始位置
		NewBG1.rectTransform.position = MapStart;
		//淡入新地圖
		NewBG1.CrossFadeColor (GameData.ColorON, 1, true, true);
		//更換貼圖
		NewBG1.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		MapChange ();
		//開啟空背景移動
		iTween.MoveTo (NewBG1.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));

		yield return new WaitForSeconds (MapSpeed);
		Cat.speed = 1;
		Cat.Play ("Maincat_StandBy");
		StopCoroutine ("ChangeBGAni");
	}

	/// <summary>
	/// Wraps 6 back to 1 and otherwise increments.
	/// </summary>
	void MapChange()
	{
		if (MapNum == 6) {
			MapNum = 1;
		} else {
			MapNum ++;
		}
	}

	public void ShowStaff(){
		StaffView.SetActive (true);
	}

	public void CloseStaff(){
		StaffView.SetActive (false);
	}

	//審核狀態
	IEnumerator checkInReview() {

		//審核狀態
		ParseQuery<ParseObject> query = ParseObject.GetQuery("Ver");
		// Polls the task every 0.1 seconds, so the main thread keeps running while the query is
		// pending.
		Task<ParseObject> t = query.GetAsync("FtuTyLtlMa");
		while (!t.IsCompleted)
		{
			yield return new WaitForSeconds(0.1f);         
		}
		int ServerVerNum = t.Result.Get<int>("VerNum");
		Debug.Log("[[ ServerVerNum ]]="+ServerVerNum);

		// A server number below GameData.VerNumber means in review. Example: server 3 against
		// local 4 sets InReview to 1 and clears consent, so a new name cannot be confirmed until
		// the box is ticked. Server 5 against 4 shows the update message, and equal numbers do
		// neither.
		if(ServerVerNum < GameData.VerNumber){
			Debug.Log("《《審核中，暫停投放廣告!》》");
			PlayerPrefs.SetInt("InReview",1);
			CheckAgree.SetActive (false);
			IAgree = false;
		}else{
			Debug.Log("《《已通過審核，可投放廣告!》》");
		}

		//有新版本
		if(ServerVerNum > GameData.VerNumber){
			// CN gets the simplified-character message; every other language gets the traditional
			// one.
			if (GameData.UserLanguage == "CN") {
				MyMessage.ShowBox ("新版本已推出！请至商店更新！");
			} else {
				MyMessage.ShowBox ("新版本已推出！請至商店更新！");
			}
		}

		// Moves only a title still fading in to Standby; a name UI or exit already under way keeps
		// its wait.
		if (GameData.InitialLoad && MyProcess == Main_Title.Process.Ready) {
			MyProcess = Main_Title.Process.Standby;
		}
	}

    //playersetting
    void AudioPlayerSet(){
		// Replaces the inspector value with this object's own AudioSource. Both settings default
		// to 1 when unset, so only an explicit 0 mutes.
		SE_AudioPlayer = GetComponent <AudioSource>();
		if(PlayerPrefs.GetInt("setting_BG",1) == 0){//BG
			BG_AudioPlayer.volume=0;
		}
		if(PlayerPrefs.GetInt("setting_SE",1) == 0){//SE
			SE_AudioPlayer.volume=0;
		}
	}

	void LanguageSet(){
		if (GameData.UserLanguage == "CN") {
			InputInfo.text = "游戏角色命名";
			AgreeInfo.text = "同意此名称显示于游戏排行榜。";
		} else {
			InputInfo.text = "遊戲角色命名";
			AgreeInfo.text = "同意此名稱顯示於遊戲排行榜。";
		}
	}

	public void NextScene(){
		if (MyProcess == Main_Title.Process.Standby) {
			// GetString returns an empty string for a missing key, so a first launch also goes to
			// name entry.
			if (PlayerPrefs.GetString ("RoleName") == string.Empty) {//製作顯示名稱
				SE_AudioPlayer.PlayOneShot (SE_InGame);
				OpenKeyPad ();//打開鍵盤
			} else {
				SE_AudioPlayer.PlayOneShot (SE_InGame);
				StartCoroutine (ExitScene ());//場景切換首頁
			}

		}
	}

	//-------------場景轉換-------------

	IEnumerator InScene(){//進入場景
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (1, 0.5f);
		// Music starts 1 second in, and taps are accepted after 3.5 seconds.
		yield return new WaitForSeconds (1f);
		BG_AudioPlayer.Play ();
		yield return new WaitForSeconds (2.5f);

		// The version check may have moved to Standby already, and a tap since then to wait.
		if (MyProcess == Main_Title.Process.Ready) {
			MyProcess = Main_Title.Process.Standby;
		}
	}

	IEnumerator ExitScene(){
		MyProcess = Main_Title.Process.wait;
		// Stopped so the version query cannot change consent or show a message once the exit has
		// begun.
		StopCoroutine ("checkInReview");
		iTween.CameraFadeTo (1,0.4f);//變暗
		iTween.AudioTo(BG_AudioPlayer.gameObject,0,1,0.5f);//聲音漸弱
		yield return new WaitForSeconds (0.5f);
		// Loads after 0.5 seconds, once the 0.4-second fade and the 0.5-second volume fade have
		// finished.
		SceneManager.LoadScene ("Empty");
	}

	//-------------打開鍵盤--------------
	public void OpenKeyPad()//打開鍵盤
	{
		// Setting wait stops NextScene from acting again while the name UI is open.
		MyProcess = Main_Title.Process.wait;
		NameInputField.text = string.Empty;
		InputUI.SetActive (true);
		InputNameField.SetActive (true);
	}

	public void NameInputOK(){//按下確定
		// Stores the last text InputTextUpdate copied, which had to pass its checks for OK to be
		// enabled.
		PlayerPrefs.SetString ("RoleName", EnterName);
		PlayerPrefs.Save ();
		btn_OK.interactable = false;//防止按兩次當機
		SE_AudioPlayer.PlayOneShot (SE_OK);
		StartCoroutine (ExitScene ());
	}

	public void InputTextUpdate(){
		EnterName = NameInputField.text;
		// Names shorter than 2 characters, or no leaderboard consent, keep OK disabled and dimmed
		// to 0.3 brightness.
		if (EnterName.Length >= 2 && IAgree) {
			btn_OK.interactable = true;
			BtnOKImage.color = new Color (1, 1, 1, 1);// HUD每個位置亮度
			OKImage.color = new Color (1, 1, 1, 1);// HUD每個位置亮度
		} else {
			btn_OK.interactable = false;
			BtnOKImage.color = new Color (0.3f, 0.3f, 0.3f, 1);// HUD每個位置亮度
			OKImage.color = new Color (0.3f, 0.3f, 0.3f, 1);// HUD每個位置亮度
		}
	}
	/// <summary>
	/// Toggles leaderboard consent; InputTextUpdate then sets OK from both the consent and the
	/// name.
	/// </summary>
	public void tapCheckButton(){
		if (IAgree) {
			CheckAgree.SetActive (false);
			IAgree = false;
			BtnOKImage.color = new Color (0.3f, 0.3f, 0.3f, 1);// HUD每個位置亮度
			OKImage.color = new Color (0.3f, 0.3f, 0.3f, 1);// HUD每個位置亮度
		} else {
			CheckAgree.SetActive (true);
			IAgree = true;
			BtnOKImage.color = new Color (1, 1, 1, 1);// HUD每個位置亮度
			OKImage.color = new Color (1, 1, 1, 1);// HUD每個位置亮度
		}
		// Recomputes OK from both conditions and overrides the colors set above. With a
		// one-character name, ticking consent still leaves OK disabled and dimmed.
		InputTextUpdate ();
	}
}
