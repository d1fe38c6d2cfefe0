/*
 * Drives a mission-select screen: it builds a 4-column grid of 20 mission buttons and pages them
 * by offsetting mission numbers by 20 per page. Tapping a button either offers to unlock that
 * mission for coins or opens a start menu showing its saved score and stars. A three-state
 * MyProcess gate lets every input handler act only in Standby; InScene sets Standby after the
 * fade-in, and most handlers switch to wait and back around their work. Coins, unlock flags,
 * scores and stars are read from and written to PlayerPrefs. Starting a mission writes GameData
 * fields before loading the loading scene.
 */
using UnityEngine;
using System.Collections;                                   //匯入系統內建功能
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Main_Mission : MonoBehaviour{
	public  enum Process{Ready,Standby,wait};                                 //宣告型態
	/// <summary>
	/// Starts as Ready so taps and Escape are ignored until InScene finishes its fade and sets
	/// Standby.
	/// </summary>
	private Process MyProcess=Process.Ready;                                  //宣告參數
	public  AudioSource Player_BG;                                                   //BGM播放器(主要)
	public  AudioSource Player_SE;                                                   //SE播放器
	public  MessageBox messageBox;
    public  Text Money;

	public Text MissionTitle;
	public Text MissionDiscribe;
	public GameObject StartMenu;
	public Text MenuMissionName;
	public GameObject YesNoView;
	/// <summary>
	/// Computed in TapBtn and read later by TapYesBuy, so a Yes only makes sense after a tap on a
	/// locked mission.
	/// </summary>
	int price;
	/// <summary>
	/// 1-based mission number set by TapBtn; used as a PlayerPrefs key suffix and, minus 1, as an
	/// index into the name arrays.
	/// </summary>
	int CurMissionNum;
	public  GameObject MenuStar1;
	public  GameObject MenuStar2;
	public  GameObject MenuStar3;
	public RectTransform PAGEON;
	public Text Score;

	/// <summary>
	/// 1-based page; page p shows missions (p-1)*20+1 through p*20.
	/// </summary>
	int PAGE=1;
	public GameObject BtnPrefab;
	public RectTransform ScrollContent;
	List<UI_MissionButton> ButtonList=new List<UI_MissionButton>();
	public Text PercentText;
	public RectTransform BarImage;
	// Use this for initialization
	void Start () {
		// The coroutine only sets Standby after 0.3 seconds, so the setup below finishes before
		// any input is accepted.
		StartCoroutine ("InScene");
		// Loading is skipped when GameData reports it has already been done.
		if (!GameData.InitialLoad) {
			GameData.DataInitialLoad ();
		}
		CreateMissionBtn ();
		LanguageSet ();
		AudioPlayerSet ();
		Money.text = "" + PlayerPrefs.GetInt ("Money", 0);
		SetPercentage ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && MyProcess == Process.Standby) {
			Exit();
		}
	}
	void SetPercentage(){
		Debug.Log ("CountAllScore.AllGetStarMission=" + CountAllScore.AllGetStarMission);
		// Example: AllGetStarMission of 150 gives 0.5, shown as "50.0%" with a bar 240 of 480
		// units wide.
		float Percent = (float)CountAllScore.AllGetStarMission/300.0f;
		PercentText.text = "" + (Percent*100.0f).ToString ("0.0") + "%";
		BarImage.sizeDelta = new Vector2 (480f * Percent, 28f);
	}
	void CreateMissionBtn(){
		print ("開始創建按紐....");
		// Button i sits at column (i-1)%4 and row (i-1)/4; e.g. i=6 gives column 1, row 1,
		// position (-65, 190).
		Vector2 StartPos = new Vector2 (-200, 360);
		for (int i = 1; i <=20; i++) {
			GameObject Btn = Instantiate(BtnPrefab);
			Btn.transform.SetParent(ScrollContent);
			int TotalColumn=4;
			int CurColumn=(i-1)%TotalColumn;
			int CurRow=(i-1)/TotalColumn;
			Btn.transform.localPosition =new Vector3(StartPos.x+CurColumn*135,StartPos.y+CurRow*-170,0);
			Btn.GetComponent<UI_MissionButton>().ButtonNum=i;
			// Each button reports itself through this event, so TapBtn reads the tapped mission
			// from ButtonNum.
			Btn.GetComponent<UI_MissionButton>().TapBtn   += new UI_MissionButton.OnBtnEvent(TapBtn);
			ButtonList.Add(Btn.GetComponent<UI_MissionButton>());
		}
		print ("創建按紐完成!");
		// Fills the freshly created buttons with page 1's missions.
		UpdateButton (PAGE);
	}
	void TapBtn(UI_MissionButton Btn){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			CurMissionNum=Btn.ButtonNum;
			print ("CurMissionNum="+CurMissionNum);
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_OK2"));
			// A stored 0 means locked. The price grows by 50 per earlier purchase: after 3
			// purchases it is 3*50+500=650.
			if(PlayerPrefs.GetInt("NewMission"+CurMissionNum,0)==0){
				price=PlayerPrefs.GetInt("NewMissionBoughtNum",0)*50+500;
				messageBox.ShowBox_NotClose("是否使用"+price+"貓金幣\n解鎖此主題關卡?");
				YesNoView.SetActive(true);
				// Returns to Standby right away so the Yes/No handlers, which also require
				// Standby, can respond.
				MyProcess = Process.Standby;
			}else{
			LoadCurStageData();
				StartMenu.SetActive (true);
			MyProcess = Process.Standby;
			}
		}
	}
	void UpdateButton(int PAGE){
		for (int i = 1; i <=20; i++) {
			// Slot i on page 3 shows mission i+40, e.g. slot 1 shows mission 41.
			ButtonList[i-1].UpdateData(i+(PAGE-1)*20);
		}
		StartCoroutine ("PageAni");
	}
	void UpdateSigleButton(int curMissionNum){
		print ("curMissionNum=" + curMissionNum);
		print ("PAGE=" + PAGE);
		// Maps a mission to its slot: 45%20=5 gives slot index 4, while 40%20=0 maps to the last
		// slot, index 19. The caller passes the mission just tapped, which is on the page shown.
		if (curMissionNum % 20 == 0) {
			ButtonList[19].UpdateData(curMissionNum);	
		} else {
			ButtonList[curMissionNum%20-1].UpdateData(curMissionNum);
		}
	}
	public void TapPage(int PageNum){
		if (MyProcess == Process.Standby) {
			PAGE=PageNum;
			print("PAGE="+PAGE);
			// The page indicator moves 129 units per page; page 3 gives x = -362+258 = -104.
			PAGEON.localPosition=new Vector2(-362+(PAGE-1)*129,1);
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
			UpdateButton(PAGE);
		}
	}
	public void TapYesBuy(){
		if (MyProcess == Process.Standby) {
			MyProcess=Process.wait;
			int MyMoney=PlayerPrefs.GetInt("Money",0);
			// When coins are short, PlayerPrefs are left untouched and only the dialog closes.
			if (MyMoney>= price){
				Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/spend_coin"));
				PlayerPrefs.SetInt("Money",MyMoney-price);
				PlayerPrefs.SetInt("NewMission"+CurMissionNum,1);
				// Counting this purchase raises the next unlock price by 50.
				PlayerPrefs.SetInt("NewMissionBoughtNum",PlayerPrefs.GetInt("NewMissionBoughtNum")+1);
				// Flushes the coin, unlock and count changes to disk together.
				PlayerPrefs.Save();
				SetMoney();
				UpdateSigleButton(CurMissionNum);
				YesNoView.SetActive(false);
				messageBox.ShowBox_AutoClose("購買成功!",0.7f);
				MyProcess=Process.Standby;
				}else{
				Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/E022"));
				messageBox.ShowBox_AutoClose("貓金幣不足!",0.7f);
					YesNoView.SetActive(false);
					MyProcess=Process.Standby;
			}
		}
	}
	public void TapNoBuy(){
		if (MyProcess == Process.Standby) {
			MyProcess=Process.wait;
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
			messageBox.CloseBox();
			YesNoView.SetActive(false);
			MyProcess=Process.Standby;
		}
	}
	/// <summary>
	/// Indexed by mission number minus 1 in LoadCurStageData; used for every language other than
	/// CN.
	/// </summary>
	public static string[] MissionNameTW={
		"情緒類1","情緒類2","情緒類3",
		"天氣類1","天氣類2","天氣類3",
		"動物類1","動物類2","動物類3",
		"身體類1","身體類2","身體類3",
		"學校類1","學校類2","學校類3",
		"運動類1","運動類2","運動類3",
		"文具類1","文具類2","文具類3",
		"服飾類1","服飾類2","服飾類3",
		"居家類1","居家類2","居家類3",
		"職業類1","職業類2","職業類3",
		"金錢類1","金錢類2","金錢類3",
		"親屬類1","親屬類2","親屬類3",
		"餐廳類1","餐廳類2","餐廳類3",
		"交通類1","交通類2","交通類3",
		"蔬果類1","蔬果類2","蔬果類3",
		"藝術類1","藝術類2","藝術類3",
		"主食類1","主食類2","主食類3",
		"點心類1","點心類2","點心類3",
		"形狀顏色1","形狀顏色2","形狀顏色3",
		"數學類1","數學類2","數學類3",
		"醫院類1","醫院類2","醫院類3",
		"植物類1","植物類2","植物類3",
		"字首a類1","字首a類2",
		"字首b類1","字首b類2",
		"字首c類1","字首c類2",
		"字首d類1","字首d類2",
		"字首e類1","字首e類2",
		"字首f類1","字首f類2",
		"字首g類1","字首g類2",
		"字首h類1","字首h類2",
		"字首i類1","字首i類2",
		"字首j,k類",
		"字首l類",
		"字首m類1","字首m類2",
		"字首n,o類1","字首n,o類2",
		"字首p,q類1","字首p,q類2",
		"字首r類1","字首r類2",
		"字首s類1","字首s類2",
		"字首t類1","字首t類2",
		"字首u,v類",
		"字首w,x,y,z"
	};
	/// <summary>
	/// Same order as MissionNameTW, so the same index names the same mission in either script.
	/// </summary>
	public static string[] MissionNameCN={
		"情绪类1","情绪类2","情绪类3",
		"天气类1","天气类2","天气类3",
		"动物类1","动物类2","动物类3",
		"身体类1","身体类2","身体类3",
		"学校类1","学校类2","学校类3",
		"运动类1","运动类2","运动类3",
		"文具类1","文具类2","文具类3",
		"服饰类1","服饰类2","服饰类3 ",
		"居家类1","居家类2","居家类3",
		"职业类1","职业类2","职业类3",
		"金钱类1","金钱类2","金钱类3",
		"亲属类1","亲属类2","亲属类3",
		"餐厅类1","餐厅类2","餐厅类3",
		"交通类1","交通类2","交通类3",
		"蔬果类1","蔬果类2","蔬果类3",
		"艺术类1","艺术类2","艺术类3",
		"主食类1 ","主食类2","主食类3",
		"点心类1","点心类2","点心类3",
		"形色类1","形色类2","形色类3",
		"数学类1","数学类2","数学类3",
		"医院类1","医院类2","医院类3",
		"植物类1","植物类2","植物类3",
		"字首a类1","字首a类2",
		"字首b类1","字首b类2",
		"字首c类1","字首c类2",
		"字首d类1","字首d类2",
		"字首e类1","字首e类2",
		"字首f类1","字首f类2",
		"字首g类1","字首g类2",
		"字首h类1","字首h类2",
		"字首i类1","字首i类2",
		"字首j,k类",
		"字首l类",
		"字首m类1","字首m类2",
		"字首n,o类1","字首n,o类2",
		"字首p,q类1","字首p,q类2",
		"字首r类1","字首r类2",
		"字首s类1","字首s类2",
		"字首t类1","字首t类2",
		"字首u,v类",
		"字首w,x,y,z"
	};

	void LoadCurStageData(){
		// Set here so the score and star keys below use this mission's number.
		GameData.Stage = CurMissionNum;
		Score.text = "" + PlayerPrefs.GetInt ("Score_Mission" + GameData.Stage, 0);
		// Clears all stars first so that a lower star count than the last mission shown leaves no
		// stale stars lit.
		MenuStar1.SetActive (false);
		MenuStar2.SetActive (false);
		MenuStar3.SetActive (false);
		if (GameData.UserLanguage == "CN") {
			MenuMissionName.text=MissionNameCN[CurMissionNum-1];
		} else {
			MenuMissionName.text=MissionNameTW[CurMissionNum-1];
		}

		// A count of 1 to 3 lights that many stars from the first; any other value leaves all
		// three off.
		switch (PlayerPrefs.GetInt ("Star_Mission" + GameData.Stage, 0)) {
		case 0:
			break;
		case 1:
			MenuStar1.SetActive (true);
			break;
		case 2:
			MenuStar1.SetActive (true);
			MenuStar2.SetActive(true);
			break;
		case 3:
			MenuStar1.SetActive (true);
			MenuStar2.SetActive(true);
			MenuStar3.SetActive(true);
			break;
		}

	}
	public void CloseStartMenu(){
		if (MyProcess == Process.Standby) {
			MyProcess=Process.wait;
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
			StartMenu.SetActive (false);
			MyProcess=Process.Standby;
		}
	}
	public void tapStartMisson(){
		if (MyProcess == Process.Standby) {
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_PressStart"));
			MyProcess=Process.wait;
			// These static values carry the chosen mission into the next scene.
			GameData.Chapter = 9;
			GameData.Stage   = CurMissionNum;
			GameData.GameMode= 1;
			StartCoroutine("ExitToGame");
		}
	}
	void SetMoney(){
		Money.text = "" + PlayerPrefs.GetInt ("Money", 0);
	}

	public void Exit(){
		if (MyProcess == Process.Standby) {
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
			StartCoroutine("ExitScene");
		}
	}
	
	
	/////////////////////////////////
	///////     Process       ///////
	/////////////////////////////////
	IEnumerator InScene(){
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom (1.0f, 0.2f);
		yield return new WaitForSeconds (0.3f);
		MyProcess = Process.Standby;
	}
	
	IEnumerator ExitScene(){
		// The state never returns to Standby here, since the scene is replaced after the fade.
		MyProcess = Process.wait;
		iTween.CameraFadeTo (1.0f, 0.2f);
		// Fades the background music volume to 0 along with the camera fade.
		iTween.AudioTo (Player_BG.gameObject, 0, 1, 0.2f);
		yield return new WaitForSeconds (0.3f);
			SceneManager.LoadScene("Scene_Menu");
	}
	IEnumerator ExitToGame(){
		MyProcess = Process.wait;
		iTween.CameraFadeTo (1.0f, 0.2f);
		iTween.AudioTo (Player_BG.gameObject, 0, 1, 0.2f);
		yield return new WaitForSeconds (0.2f);
		SceneManager.LoadScene("Scene_Loading");
	}

	IEnumerator setToStandby(){
		yield return new WaitForSeconds (0.2f);
		MyProcess = Process.Standby;
	}
	IEnumerator PageAni(){
		// Bounce effect: scales up 2% over 0.2 seconds, then after 0.1 seconds scales back to
		// normal over 0.1 seconds.
		iTween.ScaleTo(ScrollContent.gameObject,new Vector2(1.02f,1.02f),0.2f);
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo(ScrollContent.gameObject,new Vector2(1f,1f),0.1f);
	}
	void AudioPlayerSet(){
		// Both settings default to 1 (on) and 0 mutes; background music plays at half volume,
		// sound effects at full.
		if(PlayerPrefs.GetInt("setting_BG",1)==0){
			Player_BG.volume=0;
		}else{
			Player_BG.volume=0.5f;
		}
		
		if(PlayerPrefs.GetInt("setting_SE",1)==0){
			Player_SE.volume=0;
		}else{
			Player_SE.volume=1;
		}
	}
	void LanguageSet(){
	
		// Simplified title for CN; the traditional-script title for any other language value.
		if (GameData.UserLanguage == "CN") {
			MissionTitle.text="主题单词大挑战";
		}else{
			MissionTitle.text="主題單字大挑戰";
		}
	}
}
