/*
 * Builds the player profile screen: the player's name, face, money, star totals and per-chapter
 * progress bars, plus the flows for buying or picking a face and renaming for coins. Start reads
 * scores and saved settings, then starts InScene, which fades the camera in and only then sets
 * MyProcess to Standby. Most tap handlers and the Escape key act only in Standby, so input is
 * ignored during fades, while the name dialog is open and after exit begins. Face buttons are
 * built once, on first open, and their list index equals the face number stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Main_UserProfile : MonoBehaviour {

	public AudioSource Player_SE;
	public AudioSource BG_AudioPlayer;
	public AudioSource SE_AudioPlayer;
	public AudioClip Delete;
	/// <summary>
	/// Gates input; starts at Ready, the enum default, until InScene sets Standby.
	/// </summary>
	Process MyProcess;
	public GameObject Money2;
	public MessageBox messageBox;

	//--------------------------------------------

	public Text UserName;
	public Image UserFace;

	public GameObject ChangeFaceView;
	public GameObject YesNoFaceView;
	public GameObject FaceBtnPrefab;

	/// <summary>
	/// One price per special face, 24 entries for faces 13 to 36; a button's price is
	/// FacePrice[ButtonNum - 12], so face 13 (ButtonNum 12) costs 2000.
	/// </summary>
	private int[] FacePrice = {2000,4000,6000,8000,10000,13000,16000,19000,22000,25000,
		30000,35000,40000,45000,50000,55000,60000,65000,70000,75000,80000,85000,90000,100000}; //從13號開始
	/// <summary>
	/// ButtonNum of the special face waiting for purchase confirmation; set in OnFaceBtn and read
	/// by FaceTapYes.
	/// </summary>
	private int curItem=0;
	/// <summary>
	/// Filled in ButtonNum order (0 to 35), so FaceButtonList[n] is the button for face n, which
	/// SetFaceBoardPos and FaceTapYes rely on.
	/// </summary>
	private List <GameObject> FaceButtonList = new List<GameObject>(); //臉圖按鈕們
	private bool IfCreateFaceBtn=false;
	public Transform FaceUIScrollContent;
	/// <summary>
	/// Indexed by FaceNum - 13, so it needs one sprite per special face, 24 in all.
	/// </summary>
	public Sprite[] RoleIconLockSprite; //沒解鎖的icon
	public GameObject faceSlectBoard;
	public Transform TempBoard;

	public Text ChangeFaceTitle1;
	public Text ChangeFaceTitle2;
	public Text ChangeFaceTitle2_2;

	public Text Title;
	public Text UserLimitModeRecord;
	public Text UserAllStars;

	private string EnterName=string.Empty;
	public GameObject EnterNameView;
	public InputField NameInputField;
	public GameObject InputNameField; //碰撞體
	public Button btn_OK;
	public Image OKImage,BtnOKImage;

	public Text PercentChap1Mode1, PercentChap1Mode2, PercentChap1Mode3;
	public Text PercentChap2Mode1, PercentChap2Mode2, PercentChap2Mode3;
	public Text PercentChap3Mode1, PercentChap3Mode2, PercentChap3Mode3;
	public Text PercentChap4Mode1, PercentChap4Mode2, PercentChap4Mode3;
	public Text PercentChap5Mode1, PercentChap5Mode2, PercentChap5Mode3;
	public Text PercentChap6Mode1, PercentChap6Mode2, PercentChap6Mode3;
	public Text PercentChap0Mode1, PercentChap0Mode2, PercentChap0Mode3;

	public RectTransform BarChap1Mode1, BarChap1Mode2, BarChap1Mode3;
	public RectTransform BarChap2Mode1, BarChap2Mode2, BarChap2Mode3;
	public RectTransform BarChap3Mode1, BarChap3Mode2, BarChap3Mode3;
	public RectTransform BarChap4Mode1, BarChap4Mode2, BarChap4Mode3;
	public RectTransform BarChap5Mode1, BarChap5Mode2, BarChap5Mode3;
	public RectTransform BarChap6Mode1, BarChap6Mode2, BarChap6Mode3;
	public RectTransform BarChap0Mode1, BarChap0Mode2, BarChap0Mode3;

	public Text Chapter1Name;
	public Text Chapter2Name;
	public Text Chapter3Name;
	public Text Chapter4Name;
	public Text Chapter5Name;
	public Text Chapter6Name;
	public Text Chapter0Name;

	public enum Process{
		Ready,Standby,wait,ChangeName
	}

	void Start () {
		// The CountAll calls must run before the totals below are read, since they fill the
		// CountAllScore fields used here and in SetPercentage.
		CountAllScore.CountAllMode1 ();
		CountAllScore.CountAllMode2 ();
		CountAllScore.CountAllMode3 ();
		CountAllScore.CountMissionStar ();

		GameData.UserAllStar = CountAllScore.AllGetStar + CountAllScore.AllGetStarMode2 + CountAllScore.AllGetStarMode3 + CountAllScore.AllGetStarMission;

		AudioPlayerSet ();
		LanguageSet ();

		UserName.text = PlayerPrefs.GetString ("RoleName");
		// The face shown comes from GameData.UserFaceNum, while the selection board uses the saved
		// RoleId; OnFaceBtn updates both together.
		UserFace.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
		UserLimitModeRecord.text = "" + PlayerPrefs.GetInt ("LimitLevel", 0);
		UserAllStars.text = "" + (CountAllScore.AllGetStar + CountAllScore.AllGetStarMode2 + CountAllScore.AllGetStarMode3 + CountAllScore.AllGetStarMission);

		SetPercentage ();

		// Input stays blocked until this coroutine moves MyProcess to Standby.
		StartCoroutine ("InScene");
		TouchScreenKeyboard.hideInput = false;
		Money2.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money",0);
	}

	void SetPercentage(){

		// Each chapter and mode is measured against 300 stars; a count of 150 gives 0.5, shown as
		// "50.0%" with a bar 250 units wide. Nothing here clamps the ratio, so a count above 300
		// reads over 100% and draws a bar wider than 500.
		float Chap1Mode1 = CountAllScore.AllStarChap1_M1 / 300f;
		float Chap1Mode2 = CountAllScore.AllStarChap1_M2 / 300f;
		float Chap1Mode3 = CountAllScore.AllStarChap1_M3 / 300f;

		float Chap2Mode1 = CountAllScore.AllStarChap2_M1 / 300f;
		float Chap2Mode2 = CountAllScore.AllStarChap2_M2 / 300f;
		float Chap2Mode3 = CountAllScore.AllStarChap2_M3 / 300f;

		float Chap3Mode1 = CountAllScore.AllStarChap3_M1 / 300f;
		float Chap3Mode2 = CountAllScore.AllStarChap3_M2 / 300f;
		float Chap3Mode3 = CountAllScore.AllStarChap3_M3 / 300f;

		float Chap4Mode1 = CountAllScore.AllStarChap4_M1 / 300f;
		float Chap4Mode2 = CountAllScore.AllStarChap4_M2 / 300f;
		float Chap4Mode3 = CountAllScore.AllStarChap4_M3 / 300f;

		float Chap5Mode1 = CountAllScore.AllStarChap5_M1 / 300f;
		float Chap5Mode2 = CountAllScore.AllStarChap5_M2 / 300f;
		float Chap5Mode3 = CountAllScore.AllStarChap5_M3 / 300f;

		float Chap6Mode1 = CountAllScore.AllStarChap6_M1 / 300f;
		float Chap6Mode2 = CountAllScore.AllStarChap6_M2 / 300f;
		float Chap6Mode3 = CountAllScore.AllStarChap6_M3 / 300f;

		float Chap0Mode1 = CountAllScore.AllStarChap0_M1 / 300f;
		float Chap0Mode2 = CountAllScore.AllStarChap0_M2 / 300f;
		float Chap0Mode3 = CountAllScore.AllStarChap0_M3 / 300f;

		PercentChap1Mode1.text = "" + (Chap1Mode1 * 100f).ToString ("0.0") + "%";
		PercentChap1Mode2.text = "" + (Chap1Mode2 * 100f).ToString ("0.0") + "%";
		PercentChap1Mode3.text = "" + (Chap1Mode3 * 100f).ToString ("0.0") + "%";

		PercentChap2Mode1.text = "" + (Chap2Mode1 * 100f).ToString ("0.0") + "%";
		PercentChap2Mode2.text = "" + (Chap2Mode2 * 100f).ToString ("0.0") + "%";
		PercentChap2Mode3.text = "" + (Chap2Mode3 * 100f).ToString ("0.0") + "%";

		PercentChap3Mode1.text = "" + (Chap3Mode1 * 100f).ToString ("0.0") + "%";
		PercentChap3Mode2.text = "" + (Chap3Mode2 * 100f).ToString ("0.0") + "%";
		PercentChap3Mode3.text = "" + (Chap3Mode3 * 100f).ToString ("0.0") + "%";

		PercentChap4Mode1.text = "" + (Chap4Mode1 * 100f).ToString ("0.0") + "%";
		PercentChap4Mode2.text = "" + (Chap4Mode2 * 100f).ToString ("0.0") + "%";
		PercentChap4Mode3.text = "" + (Chap4Mode3 * 100f).ToString ("0.0") + "%";

		PercentChap5Mode1.text = "" + (Chap5Mode1 * 100f).ToString ("0.0") + "%";
		PercentChap5Mode2.text = "" + (Chap5Mode2 * 100f).ToString ("0.0") + "%";
		PercentChap5Mode3.text = "" + (Chap5Mode3 * 100f).ToString ("0.0") + "%";

		PercentChap6Mode1.text = "" + (Chap6Mode1 * 100f).ToString ("0.0") + "%";
		PercentChap6Mode2.text = "" + (Chap6Mode2 * 100f).ToString ("0.0") + "%";
		PercentChap6Mode3.text = "" + (Chap6Mode3 * 100f).ToString ("0.0") + "%";

		PercentChap0Mode1.text = "" + (Chap0Mode1 * 100f).ToString ("0.0") + "%";
		PercentChap0Mode2.text = "" + (Chap0Mode2 * 100f).ToString ("0.0") + "%";
		PercentChap0Mode3.text = "" + (Chap0Mode3 * 100f).ToString ("0.0") + "%";

		// Bar width is 500 times the ratio, with a fixed height of 20.
		BarChap1Mode1.sizeDelta = new Vector2(500 * Chap1Mode1, 20f);
		BarChap1Mode2.sizeDelta = new Vector2(500 * Chap1Mode2, 20f);
		BarChap1Mode3.sizeDelta = new Vector2(500 * Chap1Mode3, 20f);

		BarChap2Mode1.sizeDelta = new Vector2(500 * Chap2Mode1, 20f);
		BarChap2Mode2.sizeDelta = new Vector2(500 * Chap2Mode2, 20f);
		BarChap2Mode3.sizeDelta = new Vector2(500 * Chap2Mode3, 20f);

		BarChap3Mode1.sizeDelta = new Vector2(500 * Chap3Mode1, 20f);
		BarChap3Mode2.sizeDelta = new Vector2(500 * Chap3Mode2, 20f);
		BarChap3Mode3.sizeDelta = new Vector2(500 * Chap3Mode3, 20f);

		BarChap4Mode1.sizeDelta = new Vector2(500 * Chap4Mode1, 20f);
		BarChap4Mode2.sizeDelta = new Vector2(500 * Chap4Mode2, 20f);
		BarChap4Mode3.sizeDelta = new Vector2(500 * Chap4Mode3, 20f);

		BarChap5Mode1.sizeDelta = new Vector2(500 * Chap5Mode1, 20f);
		BarChap5Mode2.sizeDelta = new Vector2(500 * Chap5Mode2, 20f);
		BarChap5Mode3.sizeDelta = new Vector2(500 * Chap5Mode3, 20f);

		BarChap6Mode1.sizeDelta = new Vector2(500 * Chap6Mode1, 20f);
		BarChap6Mode2.sizeDelta = new Vector2(500 * Chap6Mode2, 20f);
		BarChap6Mode3.sizeDelta = new Vector2(500 * Chap6Mode3, 20f);

		BarChap0Mode1.sizeDelta = new Vector2(500 * Chap0Mode1, 20f);
		BarChap0Mode2.sizeDelta = new Vector2(500 * Chap0Mode2, 20f);
		BarChap0Mode3.sizeDelta = new Vector2(500 * Chap0Mode3, 20f);

	}

	void AudioPlayerSet(){
		// A saved 0 mutes a channel; any other value, including the default 1 when the key is
		// missing, plays music at 0.6 and effects at 1.
		if (PlayerPrefs.GetInt ("setting_BG", 1) == 0)
			BG_AudioPlayer.volume = 0f;
		else
			BG_AudioPlayer.volume = 0.6f;
		
		if (PlayerPrefs.GetInt ("setting_SE", 1) == 0)
			SE_AudioPlayer.volume = 0f;
		else
			SE_AudioPlayer.volume = 1f;
	}

	void LanguageSet(){
		// Only the "CN" branch sets the chapter names; in any other language they keep whatever
		// text the scene already holds.
		if (GameData.UserLanguage == "CN") {
			ChangeFaceTitle1.text = "一般头像";
			ChangeFaceTitle2.text = "特殊头像";
			ChangeFaceTitle2_2.text = "《 使用猫金\u200B\u200B币兑换 》";
			Title.text = "玩家资讯";
			Chapter1Name.text = "四级常考单词①";
			Chapter2Name.text = "四级常考单词②";
			Chapter3Name.text = "六级常考单词①";
			Chapter4Name.text = "六级常考单词②";
			Chapter5Name.text = "托业常考单词";
			Chapter6Name.text = "托福常考单词";
			Chapter0Name.text = "常用短语";
		} else {
			ChangeFaceTitle1.text = "一般頭像";
			ChangeFaceTitle2.text = "特殊頭像";
			ChangeFaceTitle2_2.text = "《 使用貓金幣兌換 》";
			Title.text = "玩家資訊";
		}
	}

	public void TabChangeFace(){
		if (MyProcess != Process.Standby)
			return;
		Player_SE.PlayOneShot (Delete);
		// The buttons are built on the first open only, so later opens reuse them and their lock
		// state is refreshed by FaceTapYes, not by rebuilding.
		if (IfCreateFaceBtn == false)
			CreatFaceUI ();
		SetFaceBoardPos ();
		ChangeFaceView.SetActive (true);
	}

	void SetFaceBoardPos(){
		// Needs the button list to exist, so it may only run after CreatFaceUI. The RoleId default
		// of 0 puts the board on the first normal face. Because SetParent keeps world position by
		// default, the board stays over the chosen button and then scrolls with the content.
		faceSlectBoard.transform.position = FaceButtonList [PlayerPrefs.GetInt ("RoleId", 0)].GetComponent<Transform> ().position;
		faceSlectBoard.transform.SetParent (FaceUIScrollContent);
	}

	void CreatFaceUI(){
		print ("開始創建頭像....");
		// Buttons sit in a four-column grid from this local origin, 118 apart horizontally and 140
		// down per row.
		Vector2 BasePos = new Vector2 (-180, 598);
		//創建已解鎖的頭像按鈕們
		for(int FaceNum=1;FaceNum<=12;FaceNum++){
			GameObject tempFace = Instantiate (FaceBtnPrefab);
			tempFace.transform.SetParent (FaceUIScrollContent);

			// For face 6: x = 5 % 4 = 1 and y = 5 / 4 = 1, giving local position (-62, 458).
			int x = (FaceNum-1) % 4;
			int y = (FaceNum-1) / 4;
			tempFace.GetComponent<UI_FaceButton>().Price.SetActive(false);
			tempFace.transform.localPosition = BasePos + new Vector2(x*118,y*-140);
			// Normal faces are always unlocked, so the real sprite is loaded and the price label
			// was hidden above.
			tempFace.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("LoadImage/AllFace/Face_" + (FaceNum-1));
			tempFace.GetComponent<UI_FaceButton>().ButtonNum=(FaceNum-1);
			tempFace.GetComponent<UI_FaceButton>().OnFaceBtn += OnFaceBtn;
			FaceButtonList.Add (tempFace);
		}
		//創建特殊頭像按鈕的們
		for(int FaceNum=13;FaceNum<=36;FaceNum++){
			GameObject tempFace = Instantiate (FaceBtnPrefab);
			tempFace.transform.SetParent (FaceUIScrollContent);

			int x = (FaceNum-1) % 4;
			int y = (FaceNum-1) / 4;

			// Special faces continue the same row count but drop an extra 130 to leave room for
			// the second heading; face 13 gets x = 0, y = 3 and lands at (-180, 48).
			tempFace.transform.localPosition = BasePos + new Vector2(x*118,y*-140-130);

			// The unlock key uses the 1-based face number, FaceSP13 to FaceSP36, the same key
			// OnFaceBtn and FaceTapYes read and write as ButtonNum + 1.
			if (PlayerPrefs.GetInt ("FaceSP" + (FaceNum), 0) == 0) {
				tempFace.GetComponent<Image> ().sprite = RoleIconLockSprite [FaceNum - 13];
				tempFace.GetComponent<UI_FaceButton> ().Price.GetComponent<Text> ().text = "" + FacePrice [FaceNum - 13];
			}
			else{
				tempFace.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("LoadImage/AllFace/Face_" + (FaceNum-1));
				tempFace.GetComponent<UI_FaceButton> ().Price.SetActive (false);
			}
			// ButtonNum is zero-based, so it matches both the sprite file suffix and the button's
			// index in FaceButtonList.
			tempFace.GetComponent<UI_FaceButton>().ButtonNum=(FaceNum-1);
			tempFace.GetComponent<UI_FaceButton>().OnFaceBtn += OnFaceBtn;
			FaceButtonList.Add (tempFace);
			// Set inside the loop, so the flag becomes true once the first special button exists.
			IfCreateFaceBtn = true;
		}
	}

	void OnFaceBtn(UI_FaceButton FaceBtn){ //點下任一頭像，都會呼叫此方法，物件會帶引數回來
		if (MyProcess != Process.Standby)
			return;

		// ButtonNum 0 to 11 are normal faces and are equipped at once; 12 and up are special
		// faces, bought or equipped depending on their FaceSP key.
		if (FaceBtn.ButtonNum < 12) { //一般頭像
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/E022"));
			// Saved RoleId drives the board position on later opens, and UserFaceNum below drives
			// the face shown in Start.
			PlayerPrefs.SetInt ("RoleId", FaceBtn.ButtonNum);
			PlayerPrefs.Save ();
			print ("按下" + FaceBtn.ButtonNum);
			SetFaceBoardPos ();
			UserFace.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+FaceBtn.ButtonNum);
			// After being moved over the new button, the board is parked under TempBoard, keeping
			// its world position, while the panel closes; the next TabChangeFace moves it back
			// under the scroll content.
			faceSlectBoard.transform.SetParent (TempBoard);
			if(GameData.UserLanguage=="CN")
				messageBox.ShowBox_AutoClose("更换头像成功！",0.5f);
			else
				messageBox.ShowBox_AutoClose("更換頭像成功！",0.5f);
			GameData.UserFaceNum = FaceBtn.ButtonNum;
			ChangeFaceView.SetActive (false);
		}else if(PlayerPrefs.GetInt("FaceSP"+(FaceBtn.ButtonNum+1),0)==0){ //按下所有未解鎖的特殊頭像 FaceSP(13)
			print ("頭像號碼=FaceSP" + (FaceBtn.ButtonNum+1));
			print ("Price=" + FacePrice[FaceBtn.ButtonNum-12]);
			// Money is only checked here, before the confirmation opens; FaceTapYes subtracts the
			// price without checking again.
			if (PlayerPrefs.GetInt ("Money") >= FacePrice[FaceBtn.ButtonNum-12]) {
				Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Jump"));
				// Remembered so the Yes handler knows which face to unlock, since the confirmation
				// buttons carry no argument.
				curItem = FaceBtn.ButtonNum;
				if (GameData.UserLanguage == "CN") {
					messageBox.ShowBox_NotClose ("是否使用" + FacePrice[FaceBtn.ButtonNum-12] + "猫金币购买此头像？");
				} else {
					messageBox.ShowBox_NotClose ("是否使用" + FacePrice[FaceBtn.ButtonNum-12] + "貓金幣購買此頭像？");
				}
				YesNoFaceView.SetActive (true);
			} else {
				Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/meowTalk"));
				if(GameData.UserLanguage=="CN"){
					messageBox.ShowBox_AutoClose("猫金币不足！");
				}else{
					messageBox.ShowBox_AutoClose("貓金幣不足！");
				}
			}
		}else{ //已經解鎖該特殊頭像，直接換上
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/E022"));
			PlayerPrefs.SetInt ("RoleId", FaceBtn.ButtonNum);
			PlayerPrefs.Save ();
			print ("按下" + FaceBtn.ButtonNum);
			SetFaceBoardPos ();
			UserFace.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+FaceBtn.ButtonNum);
			faceSlectBoard.transform.SetParent (TempBoard);
			if(GameData.UserLanguage=="CN")
				messageBox.ShowBox_AutoClose("更换头像成功！",0.5f);
			else
				messageBox.ShowBox_AutoClose("更換頭像成功！",0.5f);
			GameData.UserFaceNum = FaceBtn.ButtonNum;
			ChangeFaceView.SetActive (false);
		}
	}

	public void FaceTapYes(){
		Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/spend_coin"));
		// With curItem 12 this subtracts FacePrice[0] = 2000 and sets FaceSP13 to 1.
		PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") - FacePrice[curItem-12]);
		PlayerPrefs.SetInt ("FaceSP"+(curItem+1),1); //解除鎖定
		SetMoney ();
		// The bought face is unlocked and its button shows the real sprite, but it is not
		// equipped; the player taps it again, which now takes the unlocked branch of OnFaceBtn.
		FaceButtonList [curItem].GetComponent<Image> ().sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+curItem);
		FaceButtonList [curItem].GetComponent<UI_FaceButton> ().Price.SetActive (false);
		PlayerPrefs.Save ();
		YesNoFaceView.SetActive (false);
		if(GameData.UserLanguage=="CN"){
			messageBox.ShowBox_AutoClose("购买成功！",0.5f);
		}else{
			messageBox.ShowBox_AutoClose("購買成功！",0.5f);
		}
	}

	public void FaceTapNO(){
		Player_SE.PlayOneShot (Delete);
		messageBox.CloseBox ();
		YesNoFaceView.SetActive (false);
	}

	void SetMoney(){
		// Turning Money2 off and on makes Unity run OnDisable and OnEnable on its components, so
		// anything they start on enable runs again for the new total.
		Money2.SetActive (false);
		Money2.SetActive (true);
		Money2.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money",0);
	}

	public void CloseChangeFace(){
		// Most tap handlers check for Standby. MyProcess starts as Ready (the enum default), so
		// their input is ignored until InScene finishes the fade-in.
		if (MyProcess != Process.Standby)
			return;
		MyProcess = Process.wait;
		Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Back"));
		YesNoFaceView.SetActive (false);
		ChangeFaceView.SetActive (false);
		MyProcess = Process.Standby;
	}

	public void OpenKeyPad(){
		if (MyProcess != Process.Standby)
			return;
		Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Jump"));
		EnterNameView.SetActive (true);
		InputNameField.SetActive (true);
		// Leaving Standby blocks the face handlers, Exit and the Escape key while the name dialog
		// is open.
		MyProcess = Process.ChangeName;
	}

	/// <summary>
	/// No Standby check here, so it works from ChangeName; it always ends by returning to Standby
	/// and clearing both the stored name and the input field.
	/// </summary>
	public void closeEnterName(){
		MyProcess = Process.wait;
		Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Back"));
		EnterNameView.SetActive (false);
		InputNameField.SetActive (false);
		EnterName = string.Empty;
		NameInputField.text = string.Empty;
		MyProcess = Process.Standby;
	}

	public void InputTextUpdate(){
		EnterName = NameInputField.text;
		// Two or more characters, counted as UTF-16 chars, enable OK at full brightness; shorter
		// input disables it and dims both images to 0.3 grey.
		if (EnterName.Length >= 2) {
			btn_OK.interactable = true;
			BtnOKImage.color = new Color (1f, 1f, 1f, 1f);
			OKImage.color = new Color (1f, 1f, 1f, 1f);
		} else {
			btn_OK.interactable = false;
			BtnOKImage.color = new Color (0.3f, 0.3f, 0.3f, 1f);
			OKImage.color = new Color (0.3f, 0.3f, 0.3f, 1f);
		}
	}

	void Update(){
		// Escape only exits from Standby, so it does nothing during fades, in the name dialog or
		// once an exit has begun.
		if (Input.GetKeyDown (KeyCode.Escape) && MyProcess==Process.Standby) {
			Exit ();
		}
	}

	public void SureChangeName(){
		MyProcess = Process.wait;
		// Renaming costs a flat 500 coins. The name typed is the one InputTextUpdate last copied
		// into EnterName, so the field's change event must call it.
		if (PlayerPrefs.GetInt ("Money") >= 500) {
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/spend_coin"));
			PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") - 500);
			SetMoney ();
			UserName.text = EnterName;
			if (GameData.UserLanguage == "CN") {
				messageBox.ShowBox_AutoClose ("修改成功！");
			} else {
				messageBox.ShowBox_AutoClose ("修改成功！");
			}
			PlayerPrefs.SetString ("RoleName", EnterName);
		} else {
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/meowTalk"));
			if (GameData.UserLanguage == "CN") {
				messageBox.ShowBox_AutoClose ("猫金币不足！");
			} else {
				messageBox.ShowBox_AutoClose ("貓金幣不足！");
			}
		}
		// Runs on both paths, so the dialog closes and input returns to Standby whether or not the
		// rename was paid for.
		closeEnterName ();
	}

	public void Exit(){ //返回主選單
		if (MyProcess != Process.Standby)
			return;
		// Moving to wait before starting the coroutine stops a second tap or Escape from starting
		// another exit.
		MyProcess = Process.wait;
		StartCoroutine ("ExitScene");
	}



	IEnumerator InScene(){
		// Adds the fade overlay that CameraFadeFrom here and CameraFadeTo in ExitScene both
		// animate.
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (1, 0.2f);
		// The 0.3 second wait covers the 0.2 second fade-in, so Standby is only set after the
		// screen is fully visible.
		yield return new WaitForSeconds (0.3f);
		MyProcess = Process.Standby;
	}

	IEnumerator ExitScene(){
		Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Back"));
		iTween.CameraFadeTo (1, 0.2f);
		// Waits for the 0.2 second fade to black before loading the menu scene.
		yield return new WaitForSeconds (0.2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Scene_Menu");
	}


}
