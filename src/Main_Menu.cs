/*
 * Runs the main map menu of a vocabulary game. It covers swiping between chapters 0 to 6,
 * unlocking chapters with coins or sending the player to the store, a 20-button stage picker
 * across up to five pages and three play modes, a stage info menu, a ten-word study panel,
 * settings, and scene changes. Nearly every input handler acts only while MyProcess is Standby: it
 * switches to wait while sounds, tweens and coroutines run, and a short delayed coroutine sets
 * Standby again. Coins, settings, unlocks, per-chapter-and-mode last stages, scores and stars are
 * kept in PlayerPrefs. The current chapter, stage, mode and language are shared with other scenes
 * through static GameData fields. Leaving always goes through ExitScene, which fades out and loads
 * the scene chosen by WhichButtonTap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Main_Menu : MonoBehaviour
{

	/// <summary>
	/// Input gate for the whole menu. Ready is the enum default, so MyProcess starts as Ready and
	/// every handler is blocked until InScene sets Standby 0.3 s after Start.
	/// </summary>
	public enum Process
	{
		Ready,
		Standby,
		wait
	}

	/// <summary>
	/// Only Standby lets taps through. Handlers set wait first, so a second tap during an animation
	/// is ignored until setToStandby, YESNOsetTStandBy, starAnimation or CatWalkToStop sets Standby
	/// again.
	/// </summary>
	private Process MyProcess;

	public GameObject CourseBG;
	public GameObject black;
	public GameObject Arrow_Right;
	public GameObject Arrow_Left;
	public Animator MainCat;
	public GameObject selectStageView;
	public RectTransform downBtns;
	public RectTransform upBtns;

	/// <summary>
	/// Scene selector read by ExitScene: 1 to 4 come from the bottom buttons, 5 is the store, 6 is
	/// set by tapStartGame to load a stage, 7 and 8 are the other cases in its switch.
	/// </summary>
	private int WhichButtonTap;
	public Text dayWordTextEng;
	public Text dayWordTextChi;
	/// <summary>
	/// Pointer or touch position at press time; ControlMapScroll compares the release position
	/// against it to detect a horizontal swipe.
	/// </summary>
	private Vector2 PositionStart;
	public MessageBox messageBox;

	/// <summary>
	/// Stage button backgrounds, grouped per mode. The chapter sprite is at index Chapter for mode
	/// 1, Chapter+8 for mode 2 and Chapter+16 otherwise. Indexes 7, 15 and 23 are shown briefly
	/// before a newly opened button flips to its chapter sprite.
	/// </summary>
	public Sprite[] stageButtons;//button image

	public GameObject OpenShineing;//flash

	public GameObject LockGept3;
	public GameObject LockGept4;
	public GameObject LockToeic;
	public GameObject LockToefl;
	public GameObject LockDixson;
	public GameObject HouseGept3;
	public GameObject HouseGept4;
	public GameObject HouseToeic;
	
	public Image ToeicL;
	public Image ToeicR;
	public GameObject HouseToefl;
	public GameObject HouseDixson;
	public GameObject ModeBut1;
	public GameObject ModeBut2;
	public GameObject Block;
	public GameObject ModeArrow;
	public GameObject Money;
	public GameObject Gift;
	public GameObject MoneyItem;
	public GameObject CatTalkBuble;
	public Text CatTalkText;
	public GameObject YesNoView;
	public GameObject YesNoFBView;

	public GameObject startMenu;
	public UINumber MenuStage;
	public UINumber MenuScore;
	public GameObject StarView;
	public GameObject MenuStar1;
	public GameObject MenuStar2;
	public GameObject MenuStar3;

	public AudioSource Player_BG;
	public AudioSource Player_SE;
	public AudioSource Player_DayWord;

	public AudioClip tapOK;
	public AudioClip SE_GO;
	public AudioClip StartGame;
	public AudioClip WindowPopUp;
	public AudioClip WindowClose;
	public AudioClip WindowClose2;
	public AudioClip DayWord;
	public AudioClip flip;
	public AudioClip openStage;
	public AudioClip SE_meow1;
	public AudioClip SE_meowTalk;
	public AudioClip SE_Jump;
	public AudioClip SE_CostMoney;

	/// <summary>
	/// Exactly 20 pooled buttons once CreationStageBtnList has run. The same buttons are renumbered
	/// for every page, so index i on page P stands for stage i+1+(P-1)*20.
	/// </summary>
	public List<UI_StageBtn> StageBtns = new List<UI_StageBtn>();

	public GameObject settingView;
	public GameObject Check_LMAP;
	public GameObject ModeBut4;
	public RectTransform StageBtnContent;
	public GameObject StageBtnPrefab;
	public Image CatHead;
	public Image PlayerHeadHint;
	public Text SettingText1;
	public Text SettingText2;
	public Text SettingText3;
	public Text SettingText4;
	public Text SettingText5;
	public Text SettingText6;
	public Text DownBtn1;
	public Text DownBtn2;
	public Text DownBtn3;
	public Text DownBtn4;
	public Image ChapNameCN0;
	public Image ChapNameCN1;
	public Image ChapNameCN2;
	public Image ChapNameCN3;
	public Image ChapNameCN4;
	public Image ChapNameCN5;
	public Image ChapNameCN6;
	public Text StartMenuText;
	/// <summary>
	/// Current stage-picker page, 1 to 5. It is set only by the UpdatePageN methods and is used to
	/// turn a button number into a stage number.
	/// </summary>
	private int PAGE = 1;

	/// <summary>
	/// True while the chapter map itself is in front. Swipes and the back-key exit prompt only work
	/// when it is true, so overlays set it false.
	/// </summary>
	private bool ifInMap=true;
	private bool IfCreateStageBtn;
	private bool IfCreateFaceBtn;
	/// <summary>
	/// Chapter title images loaded in Start. LanguageSet uses indexes 0 to 6 for traditional
	/// Chinese and 7 to 13 for simplified, so the folder must hold at least 14 sprites.
	/// </summary>
	private Sprite[] AllSprites;

	/// <summary>
	/// Guards CreationStageBtnList, which is reached from both ShowStage and openStageAction, so
	/// the 20 buttons are built only once per scene.
	/// </summary>
	private bool IfCreateSBtn;

	public Text FinishNum0;
	public Text FinishNum1;
	public Text FinishNum2;
	public Text FinishNum3;
	public Text FinishNum4;
	public Text FinishNum5;
	public Text FinishNum6;

	//teach
	public GameObject TeachView;

	public Text Word1;
	public Text Word2;
	public Text Word3;
	public Text Word4;
	public Text Word5;
	public Text Word6;
	public Text Word7;
	public Text Word8;
	public Text Word9;
	public Text Word10;

	public Text Describe1;
	public Text Describe2;
	public Text Describe3;
	public Text Describe4;
	public Text Describe5;
	public Text Describe6;
	public Text Describe7;
	public Text Describe8;
	public Text Describe9;
	public Text Describe10;

	private AudioClip TeachWord;
	public AudioSource TeachVoice;
	public GameObject WordDarkBG;

	public GameObject LockGept2;
	public GameObject HouseGept2;

	public GameObject ChanllengeButton;

	public GameObject ChanImageTW;
	public GameObject ChanImageCN;
	public GameObject shine;
	public Image FaceIconImage;
    public GameObject ExitAPPYesNOView;

	//-------new ui
	public GameObject YesNoGoTostoreView;

	public GameObject PageBtnL;
	public GameObject PageBtnR;
	public Text PageText;
	public Image NewBG1;
	public Image NewBG2;
	public Text ModeName;
    public Text UserID;

	/// <summary>
	/// Filled by TeachLoad in showTeachView; the study panel reads the first ten entries of its
	/// English and description lists.
	/// </summary>
	private VocabularyData QuestionData = new VocabularyData();

	void Start ()
	{
		// Runs first so that the unlock flags it may write are already in PlayerPrefs when
		// CheckIfLockChapter reads them further down.
		CheckIsPRO();

		Application.targetFrameRate = 60;

		// The fade-in coroutine is also what first sets MyProcess to Standby, after 0.3 s.
		StartCoroutine(InScene());//start scene ani

		AudioPlayerSet();

		// Money defaults to 0 when the key has never been saved.
		Money.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money",0);//show money

		DayWordChange();

		AllSprites = Resources.LoadAll<Sprite>("LoadImage/ChapName");

		// Places the map on the saved chapter without animation: x = -407-(MapPostion-1)*685.
		// MapPostion 0 gives 278, 1 gives -407 and 2 gives -1092, the same targets the swipe
		// tweens use.
		CourseBG.transform.position = new Vector3(-407-(GameData.MapPostion-1)*685, 55, 0);

		// Chapter and MapPostion move together in the tap handlers, so they are synced here before
		// the arrows and unlock checks read Chapter.
		GameData.Chapter = GameData.MapPostion;

		checkArrow();

		CheckIfLockChapter();

		// Started by name on purpose: StopCoroutine("CatTalkChange") elsewhere can only stop a
		// coroutine that was started with its string name.
		StartCoroutine("CatTalkChange");


		//move stage btn
		openStageAction();

		//new setup
		FaceIconImage.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
		// Loads the background for the current chapter; ChangeBGAni swaps it later when the map
		// moves.
		NewBG1.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG"+GameData.MapPostion);

		CheckIfShowReward();

		LanguageSet();

		//stage finish
		float WholeDixson = CountAllScore.AllStarChap0_M1 + CountAllScore.AllStarChap0_M2 + CountAllScore.AllStarChap0_M3;
		float WholeGEPT1 =  CountAllScore.AllStarChap1_M1 + CountAllScore.AllStarChap1_M2 + CountAllScore.AllStarChap1_M3;
		float WholeGEPT2 =  CountAllScore.AllStarChap2_M1 + CountAllScore.AllStarChap2_M2 + CountAllScore.AllStarChap2_M3;
		float WholeGEPT3 =  CountAllScore.AllStarChap3_M1 + CountAllScore.AllStarChap3_M2 + CountAllScore.AllStarChap3_M3;
		float WholeGEPT4 =  CountAllScore.AllStarChap4_M1 + CountAllScore.AllStarChap4_M2 + CountAllScore.AllStarChap4_M3;
		float WholeTOEIC =  CountAllScore.AllStarChap5_M1 + CountAllScore.AllStarChap5_M2 + CountAllScore.AllStarChap5_M3;
		float WholeTOEFL =  CountAllScore.AllStarChap6_M1 + CountAllScore.AllStarChap6_M2 + CountAllScore.AllStarChap6_M3;

		// Completion per chapter is the total stars over all three modes divided by a fixed
		// maximum, 420 for chapter 0 and 900 for the rest. For example, 450 stars in a 900 chapter
		// shows "50.0%".
		FinishNum0.text = "" + ((WholeDixson / 420) * 100).ToString("0.0") + "%";
		FinishNum1.text = "" + ((WholeGEPT1 / 900) * 100).ToString("0.0") + "%";
		FinishNum2.text = "" + ((WholeGEPT2 / 900) * 100).ToString("0.0") + "%";
		FinishNum3.text = "" + ((WholeGEPT3 / 900) * 100).ToString("0.0") + "%";
		FinishNum4.text = "" + ((WholeGEPT4 / 900) * 100).ToString("0.0") + "%";
		FinishNum5.text = "" + ((WholeTOEIC / 900) * 100).ToString("0.0") + "%";
		FinishNum6.text = "" + ((WholeTOEFL / 900) * 100).ToString("0.0") + "%";
	}

	/// <summary>
	/// When GameData.IsPro is set, the one-time 10000-coin bonus is guarded by FirstOpenReward. The
	/// unlock flags and RemoveADS are written again on every start.
	/// </summary>
	void CheckIsPRO (){
		
		
		if(GameData.IsPro){

			if(PlayerPrefs.GetInt ("FirstOpenReward",0)==0){
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money",0)+10000);
				PlayerPrefs.SetInt ("FirstOpenReward", 1);
				PlayerPrefs.Save();
			}

			
			PlayerPrefs.SetInt("buyGEPT2",1);
			PlayerPrefs.SetInt("buyGEPT3",1);
			PlayerPrefs.SetInt("buyGEPT4",1);
			PlayerPrefs.SetInt("buyTOEIC",1);
			PlayerPrefs.SetInt("buyTOEFL",1);
			PlayerPrefs.SetInt("buySPACE",1);
			
			
			PlayerPrefs.SetInt("RemoveADS",1);
		}
	}


	void Update ()
	{
		// Swipes are read only on the open map and only when no other action is running.
		if(ifInMap==true && MyProcess == Process.Standby){
			ControlMapScroll();
		}
	    // Checked every frame, even when a swipe is not read, because DetectAndroidExit applies
	    // its own conditions.
	    DetectAndroidExit();
	    
	}

    
    /// <summary>
    /// The Escape key, which is the Android back button, opens a close-game prompt. The prompt only
    /// opens on the open map while idle, and MyProcess stays at wait until TapAndroidExitAnswer
    /// answers it.
    /// </summary>
    void DetectAndroidExit(){
		if(ifInMap==true){
			if (Input.GetKeyDown(KeyCode.Escape)){
				if(MyProcess == Process.Standby){
				MyProcess = Process.wait;
				if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("是否关闭游戏？");
					}else{
						messageBox.ShowBox_NotClose("是否關閉遊戲？");
					}
					ExitAPPYesNOView.SetActive(true);
				}
			}
			         
		}
    }

	/// <summary>
	/// Yes stops all coroutines and quits. No hides the prompt and returns to Standby after 0.2 s,
	/// and ifInMap is still true because the prompt never cleared it.
	/// </summary>
	public void TapAndroidExitAnswer (bool Answer){
		if(Answer){
			StopAllCoroutines();
			Application.Quit();
		}else{
			ExitAPPYesNOView.SetActive(false);
			messageBox.CloseBox();
			StartCoroutine(setToStandby());
		}
	}

	#region setting

	/// <summary>
	/// Stops the cat's talk loop and turns off map swiping. MyProcess returns to Standby at once,
	/// so the toggle buttons in the panel respond straight away.
	/// </summary>
	public void openSetting ()
	{
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			StopCoroutine("CatTalkChange");
			ifInMap = false;
			Player_SE.PlayOneShot(WindowPopUp);
			black.SetActive(true);
			settingView.SetActive(true);
			// Shows the saved ParseID, or an empty value if none was stored.
			UserID.text = "SupportID=" + PlayerPrefs.GetString("ParseID");
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Each CheckN flips one 0/1 setting whose default of 1 means on, relabels it in the current
	/// language, and reapplies the volumes. Turning music back on also rewinds the track to its
	/// start.
	/// </summary>
	private void Check1 (){
		if (PlayerPrefs.GetInt("setting_BG",1) == 0){
			PlayerPrefs.SetInt("setting_BG",1);
			Player_BG.time = 0;
			if(GameData.UserLanguage == "CN"){
				SettingText1.text = "音乐：开";
			}else{
				SettingText1.text = "音樂：開";
			}
		}else{
			PlayerPrefs.SetInt("setting_BG",0);
			if(GameData.UserLanguage == "CN"){
				SettingText1.text = "音乐：关";
			}else{
				SettingText1.text = "音樂：關";
			}
		}
		AudioPlayerSet();
	}

	private void Check2 (){
		if (PlayerPrefs.GetInt("setting_SE",1) == 0){
			PlayerPrefs.SetInt("setting_SE",1);
			if(GameData.UserLanguage == "CN"){
				SettingText2.text = "音效：开";
			}else{
				SettingText2.text = "音效：開";
			}
		}else{
			PlayerPrefs.SetInt("setting_SE",0);
			if(GameData.UserLanguage == "CN"){
				SettingText2.text = "音效：关";
			}else{
				SettingText2.text = "音效：關";
			}
		}
		AudioPlayerSet();
	}

	private void Check3 (){
		if (PlayerPrefs.GetInt("setting_OS",1) == 0){
			PlayerPrefs.SetInt("setting_OS",1);
			if(GameData.UserLanguage == "CN"){
				SettingText3.text = "发音：开";
			}else{
				SettingText3.text = "發音：開";
			}
		}else{
			PlayerPrefs.SetInt("setting_OS",0);
			if(GameData.UserLanguage == "CN"){
				SettingText3.text = "发音：关";
			}else{
				SettingText3.text = "發音：關";
			}
		}
		AudioPlayerSet();
	}

	/// <summary>
	/// Switches between TW and CN in both PlayerPrefs and GameData, then LanguageSet relabels every
	/// text that depends on language.
	/// </summary>
	private void Check4 (){
		if (PlayerPrefs.GetString("Language","TW") == "CN"){
			PlayerPrefs.SetString("Language","TW");
			GameData.UserLanguage = "TW";
			SettingText4.text = "語言：繁中";
		}else{
			PlayerPrefs.SetString("Language","CN");
			GameData.UserLanguage = "CN";
			SettingText4.text = "语言：简中";
		}
		LanguageSet();
	}

	/// <summary>
	/// Picks the store page by platform and by the IsPro build flag. iPhone uses the iOS store;
	/// every other platform, Android included, falls to the default branch.
	/// </summary>
	public void GoTOReview (){
		switch (Application.platform) {
		case RuntimePlatform.IPhonePlayer:
			if(GameData.IsPro){
				Application.OpenURL("https://itunes.apple.com/app/idYOUR_PRO_APP_ID");
			}else{
				Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");
			}
			break;
		case RuntimePlatform.Android:
		default:
			if(GameData.IsPro){
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PRO_PACKAGE_ID");
			}else{
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID");
			}
			break;
		}
	}

	public void GoToQA (){
		if(MyProcess == Process.Standby){
			Application.OpenURL("http://vocabgame.example/home/q-a");
		}
	}

	public void openFaceBookPage (){
		if(MyProcess == Process.Standby){
			Application.OpenURL("https://social.example/vocabgame/");
		}
	}

	public void OpenOffcialWeb (){
		if(MyProcess == Process.Standby){
			Application.OpenURL("http://vocabgame.example/home/");
		}
	}

	/// <summary>
	/// BtnNum 1 to 4 map to Check1 to Check4; any other value only plays the sound. MyProcess goes
	/// back to Standby in the same call.
	/// </summary>
	public void TapSettingButton (int BtnNum){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Go"));
			switch(BtnNum){
			case 1:
				Check1();
				break;
			case 2:
				Check2();
				break;
			case 3:
				Check3();
				break;
			case 4:
				Check4();
				break;
			}
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// The talk loop is restarted, and YESNOsetTStandBy turns map swiping back on after 0.2 s. The
	/// extra setToStandby started here also sets Standby at the same time.
	/// </summary>
	public void closeSetting ()
	{
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			StopCoroutine("CatTalkChange");
			StartCoroutine("CatTalkChange");
			StartCoroutine("YESNOsetTStandBy");
			Player_SE.PlayOneShot(WindowClose);
			black.SetActive(false);
			settingView.SetActive(false);
			StartCoroutine(setToStandby());
		}
	}

	/// <summary>
	/// Restores all three sound toggles to on and the language to TW, then reapplies volumes and
	/// labels. It is ignored unless the menu is idle.
	/// </summary>
	public void ResetSetting (){
		if(MyProcess == Process.Standby){
			PlayerPrefs.SetInt("setting_BG",1);
			PlayerPrefs.SetInt("setting_SE",1);
			PlayerPrefs.SetInt("setting_OS",1);
			PlayerPrefs.SetString("Language","TW");
			GameData.UserLanguage = "TW";
			AudioPlayerSet();
			LanguageSet();
		}
	}

	#endregion

	#region day word

	public void tapDayWord (){
		if(MyProcess == Process.Standby){
			// The voice clip is looked up by the English word itself, so each daily word needs a
			// clip at Sound/Voice/<word>.
			DayWord = (AudioClip)Resources.Load("Sound/Voice/"+dayWordTextEng.text);
			Player_DayWord.PlayOneShot(DayWord);
		}
	}

	public void DayWordChange (){
		if(TimeData.CompareDayWordTime()){
			int ChapterNum = UnityEngine.Random.Range(1,4);
			int PartNum = UnityEngine.Random.Range(1,5);
			int LineNum = UnityEngine.Random.Range(0,199);
			TextAsset WordFile = (TextAsset)Resources.Load("VocabularyData/chapter"+ChapterNum+"-"+PartNum, typeof(TextAsset));
			string WordText = WordFile.text;
			string[] Lines = WordText.Split('\n');
			// Lines are tab-separated: column 0 is English and columns 2 and 4 are the Chinese
			// texts saved under the TW and CN keys.
			string[] Columns = Lines[LineNum].Split('\t');
			PlayerPrefs.SetString("DayWordBackUpEng",Columns[0]);
			PlayerPrefs.SetString("DayWordBackUpChiTW",Columns[2]);
			PlayerPrefs.SetString("DayWordBackUpChiCN",Columns[4]);
			dayWordTextEng.text = Columns[0];
			if(GameData.UserLanguage == "CN"){
				dayWordTextChi.text = Columns[4];
				print("CN");
			}else{
				dayWordTextChi.text = Columns[2];
				print("TW");
			}
		}else{
			dayWordTextEng.text = PlayerPrefs.GetString("DayWordBackUpEng");
			if(GameData.UserLanguage == "CN"){
				dayWordTextChi.text = PlayerPrefs.GetString("DayWordBackUpChiCN");
			}else{
				dayWordTextChi.text = PlayerPrefs.GetString("DayWordBackUpChiTW");
			}
		}
	}

	#endregion

	/// <summary>
	/// Bottom buttons pass 1 to 4, and TapYesToStore passes 5. The number is stored for ExitScene,
	/// which fades out and loads the matching scene.
	/// </summary>
	public void TapDownButton (int BtnNum){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			WhichButtonTap = BtnNum;
			ifInMap = false;
			StopCoroutine("CatTalkChange");
			Player_SE.PlayOneShot(tapOK);
			StartCoroutine(ExitScene());
		}
	}

	#region map

	/// <summary>
	/// Moves the map one chapter right, up to chapter 6. The target x = -407-MapPostion*685 is
	/// computed before the increment, so it equals the Start formula for the new position: from 1
	/// the map tweens to -1092, the spot for 2.
	/// </summary>
	public void tapCourseToRight ()
	{
		if(GameData.MapPostion < 6 && MyProcess == Process.Standby){
			MyProcess = Process.wait;
			CatMove();
			iTween.MoveTo (CourseBG.gameObject, iTween.Hash ("position", new Vector3 (-407-GameData.MapPostion*685, 55f, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.4f, "islocal", true));
			GameData.Chapter ++;
			GameData.MapPostion ++;
			checkArrow();
			StartCoroutine("ChangeBGAni");
		}
	}

	/// <summary>
	/// Mirror of tapCourseToRight, down to chapter 0. 278-(MapPostion-1)*685 equals -407-(new
	/// MapPostion-1)*685: from 2 the map goes to -407, the spot for 1.
	/// </summary>
	public void tapCourseToLeft ()
	{
		if(GameData.MapPostion > 0 && MyProcess == Process.Standby){
			MyProcess = Process.wait;
			CatMove();
			iTween.MoveTo (CourseBG.gameObject, iTween.Hash ("position", new Vector3 (278-(GameData.MapPostion-1)*685, 55f, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.4f, "islocal", true));
			GameData.Chapter --;
			GameData.MapPostion --;
			checkArrow();
			StartCoroutine("ChangeBGAni");
		}
	}

	/// <summary>
	/// Restarting the talk coroutine hides the current bubble and schedules a fresh line.
	/// CatWalkToStop is what sets MyProcess back to Standby after the 0.4 s move.
	/// </summary>
	private void CatMove (){
		StopCoroutine("CatTalkChange");
		StartCoroutine("CatTalkChange");
		Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/Walk"));
		MainCat.Play("Maincat_Run");
		StartCoroutine(CatWalkToStop());
	}

	/// <summary>
	/// Handles a tap on a locked chapter. Chapters 0 and 2 offer a coin purchase through YesNoView
	/// (10000 and 5000 coins, handled in TapYES). Chapters 3 to 6 offer a trip to the store when
	/// not yet bought. MyProcess stays at wait until one of the Yes/No handlers runs.
	/// </summary>
	public void StageLockMessage ()
	{
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(SE_Jump);
			ifInMap = false;
			switch(GameData.Chapter){
			case 0:
				if(PlayerPrefs.GetInt("buyDixson",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("使用10000猫金币解锁？");
					}else{
						messageBox.ShowBox_NotClose("使用10000貓金幣解鎖？");
					}
				}
				YesNoView.SetActive(true);
				break;
			case 2:
				if(PlayerPrefs.GetInt("buyGEPT2",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("使用5000猫金币解锁？");
					}else{
						messageBox.ShowBox_NotClose("使用5000貓金幣解鎖？");
					}
				}
				YesNoView.SetActive(true);
				break;
			case 3:
				if(PlayerPrefs.GetInt("buyGEPT3",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("《尚未解锁》\n(本单词屋含1000个新单词)\n是否前往商店?");
					}else{
						messageBox.ShowBox_NotClose("《尚未解鎖》\n(本單字屋含1000個新單字)\n是否前往商店?");
					}
					YesNoGoTostoreView.SetActive(true);
				}
				break;
			case 4:
				if(PlayerPrefs.GetInt("buyGEPT4",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("《尚未解锁》\n(本单词屋含1000个新单词)\n是否前往商店?");
					}else{
						messageBox.ShowBox_NotClose("《尚未解鎖》\n(本單字屋含1000個新單字)\n是否前往商店?");
					}
					YesNoGoTostoreView.SetActive(true);
				}
				break;
			case 5:
				if(PlayerPrefs.GetInt("buyTOEIC",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("《尚未解锁》\n(本单词屋含1000个新单词)\n是否前往商店?");
					}else{
						messageBox.ShowBox_NotClose("《尚未解鎖》\n(本單字屋含1000個新單字)\n是否前往商店?");
					}
					YesNoGoTostoreView.SetActive(true);
				}
				break;
			case 6:
				if(PlayerPrefs.GetInt("buyTOEFL",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("《尚未解锁》\n(本单词屋含1000个新单词)\n是否前往商店?");
					}else{
						messageBox.ShowBox_NotClose("《尚未解鎖》\n(本單字屋含1000個新單字)\n是否前往商店?");
					}
					YesNoGoTostoreView.SetActive(true);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Sets the arrows' alpha only at the ends and next to them: chapter 0 hides the left arrow and
	/// chapter 1 shows it, chapter 6 hides the right arrow and chapter 5 shows it. Other chapters
	/// leave the arrows as they were.
	/// </summary>
	private void checkArrow (){
		if(GameData.Chapter == 0){
			Arrow_Left.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
		}
		if(GameData.Chapter == 5){
			Arrow_Right.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
		}
		if(GameData.Chapter == 1){
			Arrow_Left.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
		}
		if(GameData.Chapter == 6){
			Arrow_Right.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
		}
	}

	/// <summary>
	/// Also forces GameData.GameMode to 1 on every map move, so the stage picker opens in mode 1
	/// after changing chapter.
	/// </summary>
	private IEnumerator CatWalkToStop ()
	{
		GameData.GameMode = 1;
		yield return new WaitForSeconds (0.4f);
		MainCat.StopPlayback();
		MainCat.Play("Maincat_Turn");
		yield return new WaitForSeconds (0.1f);
		MyProcess = Process.Standby;
	}

	#endregion

    /// <summary>
    /// A press records the start point and the release compares x. The threshold is 90 px with a
    /// mouse and Screen.width/9 on touch devices (integer division, e.g. 1080/9 = 120). Dragging
    /// right moves to the chapter on the left and dragging left moves right.
    /// </summary>
    void ControlMapScroll ()
	{
		if(ifInMap==true){
			switch (Application.platform) {
			default:
				if (Input.GetMouseButtonDown (0)) {
					PositionStart = Input.mousePosition;
				} else if (Input.GetMouseButtonUp(0)) {
					
					if(Input.mousePosition.x - PositionStart.x > 90){
						tapCourseToLeft();
					}
					if(Input.mousePosition.x - PositionStart.x < -90){
						tapCourseToRight();
					}
				}
				break;
			case RuntimePlatform.Android:
			case RuntimePlatform.IPhonePlayer:
				if (Input.touchCount > 0) {
					if (Input.touches [0].phase == TouchPhase.Began) {
						PositionStart = Input.touches [0].position;
					} else if (Input.touches [0].phase == TouchPhase.Ended) {
						if(Input.touches [0].position.x - PositionStart.x > Screen.width/9){
							
							tapCourseToLeft();
						}
						if(Input.touches [0].position.x - PositionStart.x < -Screen.width/9){
							
							tapCourseToRight();
						}
						
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Builds 20 buttons in a 5 by 4 grid. For i = 7: column (7-1)%5 = 1, row (7-1)/5 = 1, so the
	/// local position is (-120, -40). All start non-interactive until UpdateData is applied to the
	/// unlocked ones.
	/// </summary>
	private void CreationStageBtnList ()
	{
		for(int i=1;i<=20;i++){
			
			GameObject MyCloneStBtn = Instantiate(StageBtnPrefab);
			MyCloneStBtn.transform.SetParent(StageBtnContent,false);
			
			int CollumNum = (i-1)%5;
			int RowNum =  (i-1) / 5;
			
			MyCloneStBtn.transform.localPosition = new Vector3(-240 + (120 * CollumNum), 100 + (RowNum * -140), 0);
			
			MyCloneStBtn.GetComponent<UI_StageBtn>().StageNumber.SetNumber(i);
			MyCloneStBtn.GetComponent<UI_StageBtn>().stage = i;
			
			MyCloneStBtn.GetComponent<UI_StageBtn>().OnStageBtn += OnStageBtn;
			MyCloneStBtn.GetComponent<UI_StageBtn>().SButton.interactable = false;
			StageBtns.Add(MyCloneStBtn.GetComponent<UI_StageBtn>());
		}
		IfCreateSBtn = true;
	}

	/// <summary>
	/// Turns the page-local button number into a stage number: button 3 on page 2 is stage 23.
	/// Standby is set again before openMenu because openMenu has its own Standby guard.
	/// </summary>
	private void OnStageBtn(UI_StageBtn StBtn){
		if (MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(WindowClose2);
			
			GameData.Stage = StBtn.stage+((PAGE-1)*20);
			MyProcess = Process.Standby;
			openMenu(StBtn.stage);
		}
	}

	/// <summary>
	/// Opens the stage picker: the top and bottom button bars slide 200 units out of view, the
	/// buttons are built if needed, and the page holding the last played stage is shown through
	/// ModeBtnSet.
	/// </summary>
	public void ShowStage ()
	{
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			MoneyItem.SetActive(false);
			ChanllengeButton.SetActive(false);
			shine.SetActive(false);
			Player_SE.PlayOneShot(tapOK);
			StopCoroutine("CatTalkChange");
			OpenShineing.SetActive(false);
			ifInMap = false;
			iTween.MoveTo (downBtns.gameObject, iTween.Hash ("position", new Vector3 (0f, -200f, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f, "islocal", true));
			iTween.MoveTo (upBtns.gameObject, iTween.Hash ("position", new Vector3 (0f, 200f, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f, "islocal", true));
			
			if(IfCreateSBtn == false){
				CreationStageBtnList();
			}
			CatHead.transform.SetParent(StageBtnContent,false);
			ModeBtnSet();
			selectStageView.SetActive (true);
			
			PlayerHeadHint.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
			
			StartCoroutine(setToStandby());
		}
	}
	/// <summary>
	/// Highlights the active mode button at full scale and colour and dims the others to 0.85 scale
	/// and 0.7 grey. The arrow moves to x -180 for mode 1, 0 for mode 2, or 180 for any other mode,
	/// which is treated as mode 4. It then jumps to the page of the last stage.
	/// </summary>
	private void ModeBtnSet(){
		if(GameData.GameMode == 2){
			ModeBut1.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
			ModeBut4.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
			ModeBut2.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			ModeBut1.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1.0f);
			ModeBut4.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1.0f);
			ModeBut2.GetComponent<Image>().color = new Color(1f,1,1,1.0f);
			ModeArrow.transform.localPosition = new Vector2(0,58f);
			
			if(GameData.UserLanguage == "CN"){
				ModeName.text = "拼词玩法";
				}else{
					ModeName.text = "拼字玩法";
				}
		}else if(GameData.GameMode == 1){
			ModeBut1.transform.localScale = new Vector3(1f, 1f, 1f);
			ModeBut2.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
			ModeBut4.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
			ModeBut1.GetComponent<Image>().color = new Color(1f,1,1,1.0f);
			ModeBut2.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1.0f);
			ModeBut4.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1.0f);
			ModeArrow.transform.localPosition = new Vector2(-180f,58f);
			
			if(GameData.UserLanguage == "CN"){
				ModeName.text = "问答玩法";
			}else{
				ModeName.text = "問答玩法";
			}
		}else{
			ModeBut1.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
			ModeBut2.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
			ModeBut4.transform.localScale = new Vector3(1f, 1f, 1f);
			ModeBut1.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1.0f);
			ModeBut2.GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f,1.0f);
			ModeBut4.GetComponent<Image>().color = new Color(1f,1,1,1.0f);
			ModeArrow.transform.localPosition = new Vector2(180f,58f);
			
			if(GameData.UserLanguage == "CN"){
				ModeName.text = "听力玩法";
			}else{
				ModeName.text = "聽力玩法";
			}
		}
		moveStageToLastPage();
	}

	/// <summary>
	/// Puts the cat head above the button for the last stage, and shows it only when that stage is
	/// on the current page. The saved LastStage for this chapter and mode is used unless
	/// UserFinalStage is set and PassStageOverPage is false. For stage 45: 45%20 = 5 gives button
	/// index 4, visible only on page 3. Multiples of 20 map to index 19.
	/// </summary>
	void SetCatHeadPOS ()
	{
		
		int ChapterStage = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		if(GameData.UserFinalStage!=0 && GameData.PassStageOverPage == false){
			ChapterStage = GameData.UserFinalStage;
		}
		if(ChapterStage % 20 == 0){
			CatHead.transform.localPosition = StageBtns[19].transform.localPosition + new Vector3(0,40f,0);
		}else{
			CatHead.transform.localPosition = StageBtns[(ChapterStage%20)-1].transform.localPosition + new Vector3(0,40f,0);
		}
		
		
		if(ChapterStage>80){
			if(PAGE == 5){
				CatHead.gameObject.SetActive(true);
			}else{
				CatHead.gameObject.SetActive(false);
			}
		}else if(ChapterStage>60 && ChapterStage<=80){
			if(PAGE == 4){
				CatHead.gameObject.SetActive(true);
			}else{
				CatHead.gameObject.SetActive(false);
			}
		}else if(ChapterStage>40 && ChapterStage<=60){
			if(PAGE == 3){
				CatHead.gameObject.SetActive(true);
			}else{
				CatHead.gameObject.SetActive(false);
			}
		}else if(ChapterStage>20 && ChapterStage<=40){
			if(PAGE == 2){
				CatHead.gameObject.SetActive(true);
			}else{
				CatHead.gameObject.SetActive(false);
			}
		}else if(ChapterStage<=20){
			if(PAGE == 1){
				CatHead.gameObject.SetActive(true);
			}else{
				CatHead.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Reverses ShowStage: the bars slide back, swiping is turned back on, the talk loop restarts,
	/// and UserFinalStage is cleared so the next opening uses the saved last stage.
	/// </summary>
	public void closeSelectStage ()
	{
		if (MyProcess == Process.Standby){
			MyProcess = Process.wait;
			MoneyItem.SetActive(true);
			ChanllengeButton.SetActive(true);
			shine.SetActive(true);
			Player_SE.PlayOneShot(WindowClose);
			selectStageView.SetActive(false);
			iTween.MoveTo (downBtns.gameObject, iTween.Hash ("position", new Vector3 (0f, 0, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f, "islocal", true));
			iTween.MoveTo (upBtns.gameObject, iTween.Hash ("position", new Vector3 (0f, 0, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f, "islocal", true));
			ifInMap = true;
			
			GameData.ifBackFromMapGame = false;
			StopCoroutine("CatTalkChange");
			StartCoroutine("CatTalkChange");
			GameData.UserFinalStage = 0;
			StartCoroutine(setToStandby());
		}
	}

	/// <summary>
	/// Opens the page that holds the last stage, in blocks of 20: 45 opens page 3 and 81 opens page
	/// 5. A non-zero UserFinalStage wins over the saved value.
	/// </summary>
	private void moveStageToLastPage (){
		int ChapterStage = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		if(GameData.UserFinalStage!=0){
			ChapterStage = GameData.UserFinalStage;
		}
		if(ChapterStage>80){
			UpdatePage5();
		}else if(ChapterStage>60){
			UpdatePage4();
		}else if(ChapterStage>40){
			UpdatePage3();
		}else if(ChapterStage>20){
			UpdatePage2();
		}else{
			UpdatePage1();
		}
	}

	/// <summary>
	/// Each tapGameMode method acts only when the mode actually changes. It clears UserFinalStage
	/// so the page is chosen from that mode's saved progress, then rebuilds the picker.
	/// </summary>
	public void tapGameMode1 ()
	{
		if(MyProcess == Process.Standby){
			if (GameData.GameMode != 1){
				Player_SE.PlayOneShot(SE_GO);
				StartCoroutine("PageAni");
				GameData.UserFinalStage = 0;
				GameData.GameMode = 1;
				ModeBtnSet();
			}
			
		}
	}

	public void tapGameMode2 ()
	{
		if(MyProcess == Process.Standby){
			if (GameData.GameMode != 2){
				Player_SE.PlayOneShot(SE_GO);
				StartCoroutine("PageAni");
				GameData.UserFinalStage = 0;
				GameData.GameMode = 2;
				ModeBtnSet();
			}
		}
	}
	public void tapGameMode4 ()
	{
		if(MyProcess == Process.Standby){
			if (GameData.GameMode != 4){
				Player_SE.PlayOneShot(SE_GO);
				StartCoroutine("PageAni");
				GameData.UserFinalStage = 0;
				GameData.GameMode = 4;
				ModeBtnSet();
			}
		}
	}

	/// <summary>
	/// Runs only when ExitScene set ifBackFromMapGame before a stage. The picker is shown again
	/// with the bars already off-screen, and Block covers input. If a stage was just passed, the
	/// unlock animation runs; otherwise the cat head is placed and Block is removed.
	/// </summary>
	private void openStageAction ()
	{
		//open map effect
		if(GameData.ifBackFromMapGame == true){
			
			MyProcess = Process.wait;
			ifInMap = false;
			Block.SetActive(true);
			MoneyItem.SetActive(false);
			ChanllengeButton.SetActive(false);
			shine.SetActive(false);
			StopCoroutine("CatTalkChange");
			
			
			//set face, hp
			PlayerHeadHint.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
			
			if(IfCreateSBtn == false){
				CreationStageBtnList();
			}
			OpenShineing.transform.SetParent(StageBtnContent,false);
			CatHead.transform.SetParent(StageBtnContent,false);
			
			ModeBtnSet();
			if(GameData.Chapter<=6){
				downBtns.gameObject.transform.position = new Vector3 (0f, -200f, 0f);
				upBtns.gameObject.transform.position = new Vector3 (0f, 200f, 0f);
				
				// Parks the cat head out of view so it does not flash at an old spot before the
				// animation or SetCatHeadPOS moves it.
				CatHead.transform.localPosition = new Vector3 (-200f, 600f, 0f);
				
				selectStageView.SetActive (true);
				
				if(GameData.ifPassStage==true){
					MyProcess = Process.wait;
					
					GameData.ifPassStage = false;
					StartCoroutine("IfOpenStageNextPage");
				}else{
					SetCatHeadPOS();
					Block.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Animates the newly unlocked stage from the saved LastStage. Stages 21, 41, 61 and 81 start a
	/// new page, so that page is opened and button 0 flashes. Otherwise the button at
	/// (LastStage%20)-1 flips from the placeholder to the chapter sprite and the cat jumps onto it
	/// from the previous button. For stage 7 that is index 6, with the cat starting at index 5.
	/// </summary>
	private IEnumerator IfOpenStageNextPage ()
	{
		
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		int ActionBtnNumber = 1;
		
		if(NewStageNum % 20 == 0){
			ActionBtnNumber = 19;
		}else{
			ActionBtnNumber = (NewStageNum % 20)-1;
		}
		
		if(NewStageNum == 21 || NewStageNum == 41 || NewStageNum == 61 || NewStageNum == 81){
			
			if(NewStageNum == 21){
				UpdatePage2();
			}else if(NewStageNum == 41){
				UpdatePage3();
			}else if(NewStageNum ==61){
				UpdatePage4();
			}else if(NewStageNum ==81){
				UpdatePage5();
			}
			if(GameData.GameMode==1){
				StageBtns[(0)].BG.sprite = stageButtons[7];
			}else if(GameData.GameMode==2){
				StageBtns[(0)].BG.sprite = stageButtons[15];
			}else{
				StageBtns[(0)].BG.sprite = stageButtons[23];
			}
			CatHead.transform.localPosition = StageBtns[0].transform.localPosition + new Vector3(0,40f,0);
			OpenShineing.transform.localPosition = StageBtns[0].transform.localPosition;
			yield return new WaitForSeconds (0.6f);
			Player_SE.PlayOneShot(openStage);
			OpenShineing.SetActive(true);
			yield return new WaitForSeconds (0.2f);
			if(GameData.GameMode==1){
				StageBtns[(0)].BG.sprite = stageButtons[GameData.Chapter];
			}else if(GameData.GameMode==2){
				StageBtns[(0)].BG.sprite = stageButtons[GameData.Chapter+8];
			}else{
				StageBtns[(0)].BG.sprite = stageButtons[GameData.Chapter+16];
			}
			yield return new WaitForSeconds (0.5f);//new
			Block.SetActive(false);
			OpenShineing.SetActive(false);
			// Makes SetCatHeadPOS use the saved LastStage from now on, so the head lands on the
			// new page's first button.
			GameData.PassStageOverPage=true;
			SetCatHeadPOS();
			StartCoroutine(setToStandby());
		}else{
			
			if(GameData.GameMode==1){
				StageBtns[(ActionBtnNumber)].BG.sprite = stageButtons[7];
			}else if(GameData.GameMode==2){
				StageBtns[(ActionBtnNumber)].BG.sprite = stageButtons[15];
			}else{
				StageBtns[(ActionBtnNumber)].BG.sprite = stageButtons[23];
			}
			yield return new WaitForSeconds (0.1f);
			CatHead.transform.localPosition = StageBtns[ActionBtnNumber-1].transform.localPosition + new Vector3(0,40f,0);
			OpenShineing.transform.localPosition = StageBtns[ActionBtnNumber].transform.localPosition;
			yield return new WaitForSeconds (0.6f);
			Player_SE.PlayOneShot(openStage);
			OpenShineing.SetActive(true);
			yield return new WaitForSeconds (0.2f);
			if(GameData.GameMode==1){
				StageBtns[(ActionBtnNumber)].BG.sprite = stageButtons[GameData.Chapter];
			}else if(GameData.GameMode==2){
				StageBtns[(ActionBtnNumber)].BG.sprite = stageButtons[GameData.Chapter+8];
			}else{
				StageBtns[(ActionBtnNumber)].BG.sprite = stageButtons[GameData.Chapter+16];
			}
			yield return new WaitForSeconds (0.9f);//new
			Player_SE.PlayOneShot(SE_Jump);
			CatHead.transform.localPosition = StageBtns[ActionBtnNumber].transform.localPosition + new Vector3(0,40f,0);
			// Moves the shared final stage forward by one to match the button the cat just jumped
			// to.
			GameData.UserFinalStage ++;//new
			Block.SetActive(false);
			OpenShineing.SetActive(false);
			StartCoroutine(setToStandby());
		}
		
	}
	/// <summary>
	/// Refreshes buttons 0 up to LastStage-1 in place with the current chapter and stage numbers 1
	/// to LastStage, without paging.
	/// </summary>
	private void UpdateStageData (){
		for(int i=0;i<PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);i++){
			StageBtns[i].UpdateData(GameData.Chapter,i+1);
		}
	}

	/// <summary>
	/// Quick scale pulse of the button grid, 1.05 then back to 1, used when the page or mode
	/// changes.
	/// </summary>
	private IEnumerator PageAni (){
		iTween.ScaleTo(StageBtnContent.gameObject,new Vector2(1.05f,1.05f), 0.2f);//Flash Scale
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(StageBtnContent.gameObject,new Vector2(1f,1f), 0.1f);//Flash Scale
	}


	#region page update


	/// <summary>
	/// Page flips only go between the pages the UpdatePage methods support; page 5 on the right and
	/// page 1 on the left do nothing.
	/// </summary>
	public void TapPageBtnR (){
		if (MyProcess == Process.Standby){
			Player_SE.PlayOneShot(flip);
			StartCoroutine("PageAni");
			switch(PAGE){
			case 1:
				UpdatePage2();
				break;
			case 2:
				UpdatePage3();
				break;
			case 3:
				UpdatePage4();
				break;
			case 4:
				UpdatePage5();
				break;
			}
		}
	}
	
	public void TapPageBtnL (){
		if (MyProcess == Process.Standby){
			Player_SE.PlayOneShot(flip);
			StartCoroutine("PageAni");
			switch(PAGE){
			case 2:
				UpdatePage1();
				break;
			case 3:
				UpdatePage2();
				break;
			case 4:
				UpdatePage3();
				break;
			case 5:
				UpdatePage4();
				break;
			}
		}
	}

	/// <summary>
	/// Every UpdatePageN follows the same steps: reset and renumber all 20 buttons from its first
	/// stage, apply UpdateData to those up to LastStage, set PAGE, place the cat head, and set the
	/// page arrows and the "n/total" label. On page 2 with LastStage 25, the loop runs while i &lt;
	/// 5, so stages 21 to 25 are refreshed.
	/// </summary>
	private void UpdatePage1 (){
		for(int i=0;i<20;i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+1);
		}
		
		
		for(int i=0;i<20 && i<PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);i++){
			StageBtns[i].UpdateData(GameData.Chapter,i+1);
		}
		PAGE = 1;
		SetCatHeadPOS();
		
		// Buttons 10 to 19 are reactivated here because page 4 hides them for chapter 0.
		for(int i=10;i<20;i++){
			StageBtns[i].gameObject.SetActive(true);
		}
		
		PageBtnL.SetActive(false);
		PageBtnR.SetActive(true);
		// Chapter 0 has 4 pages; every other chapter has 5.
		if(GameData.Chapter == 0){
			PageText.text = "1/4";
		}else{
			PageText.text = "1/5";
		}
		StartCoroutine(setToStandby());
	}

	private void UpdatePage2 (){
		for(int i=0;i<20;i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+21);
		}
		
		
		for(int i=0;i<20 && i<PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1)-20;i++){
			StageBtns[i].UpdateData(GameData.Chapter,i+21);
		}
		
		PAGE = 2;
		SetCatHeadPOS();
		
		for(int i=10;i<20;i++){
			StageBtns[i].gameObject.SetActive(true);
		}
		
		PageBtnL.SetActive(true);
		PageBtnR.SetActive(true);
		if(GameData.Chapter == 0){
			PageText.text = "2/4";
		}else{
			PageText.text = "2/5";
		}
		StartCoroutine(setToStandby());
	}

	private void UpdatePage3 (){
		for(int i=0;i<20;i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+41);
		}
		
		
		for(int i=0;i<20 && i<PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1)-40;i++){
			StageBtns[i].UpdateData(GameData.Chapter,i+41);
		}
		
		PAGE = 3;
		SetCatHeadPOS();
		
		for(int i=10;i<20;i++){
			StageBtns[i].gameObject.SetActive(true);
		}
		PageBtnL.SetActive(true);
		PageBtnR.SetActive(true);
		if(GameData.Chapter == 0){
			PageText.text = "3/4";
		}else{
			PageText.text = "3/5";
		}
		StartCoroutine(setToStandby());
	}

	private void UpdatePage4 (){
		for(int i=0;i<20;i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+61);
		}
		
		
		for(int i=0;i<20 && i<PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1)-60;i++){
			StageBtns[i].UpdateData(GameData.Chapter,i+61);
		}
		
		PAGE = 4;
		SetCatHeadPOS();
		
		
		// Chapter 0's last page shows only the first ten buttons, stages 61 to 70.
		if(GameData.Chapter == 0){
			for(int i=10;i<20;i++){
				StageBtns[i].gameObject.SetActive(false);
			}
		}else{
			for(int i=10;i<20;i++){
				StageBtns[i].gameObject.SetActive(true);
			}
		}
		if(GameData.Chapter == 0){
			PageBtnL.SetActive(true);
			PageBtnR.SetActive(false);
			PageText.text = "4/4";
		}else{
			PageBtnL.SetActive(true);
			PageBtnR.SetActive(true);
			PageText.text = "4/5";
		}
		StartCoroutine(setToStandby());
	}

	private void UpdatePage5 (){
		for(int i=0;i<20;i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+81);
		}
		
		
		for(int i=0;i<20 && i<PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1)-80;i++){
			StageBtns[i].UpdateData(GameData.Chapter,i+81);
		}
		
		PAGE = 5;
		SetCatHeadPOS();
		
		for(int i=10;i<20;i++){
			StageBtns[i].gameObject.SetActive(true);
		}
		
		PageBtnL.SetActive(true);
		PageBtnR.SetActive(false);
		PageText.text = "5/5";
		StartCoroutine(setToStandby());
	}

	#endregion

	#region start menu

	/// <summary>
	/// Shows the score and 0 to 3 stars saved for GameData.Stage in the current chapter and mode.
	/// Each mode uses its own key prefix, and mode 2 scores are shown capped at 1000. MyProcess
	/// stays at wait until starAnimation reveals the stars after 0.3 s.
	/// </summary>
	public void openMenu (int menuStage){
		if (MyProcess == Process.Standby){
			MyProcess = Process.wait;
			startMenu.SetActive(true);
			
			MenuStage.SetNumber(menuStage+((PAGE-1)*20));
			
			if(GameData.GameMode==1){
				MenuScore.SetNumber(PlayerPrefs.GetInt("Score_Ch"+GameData.Chapter+"_St"+GameData.Stage,0));
				switch(PlayerPrefs.GetInt("Star_Ch"+GameData.Chapter+"_St"+GameData.Stage,0)){
				case 0:
					break;
				case 1:
					MenuStar1.SetActive(true);
					break;
				case 2:
					MenuStar1.SetActive(true);
					MenuStar2.SetActive(true);
					break;
				case 3:
					MenuStar1.SetActive(true);
					MenuStar2.SetActive(true);
					MenuStar3.SetActive(true);
					break;
				}		
			}else if(GameData.GameMode == 2){
				int FinalShowScore = PlayerPrefs.GetInt("Score_Mode2Ch"+GameData.Chapter+"_St"+GameData.Stage,0); 
				if(FinalShowScore > 1000){
					FinalShowScore = 1000;
				}
				
				MenuScore.SetNumber(FinalShowScore);
				switch(PlayerPrefs.GetInt("Star_Mode2Ch"+GameData.Chapter+"_St"+GameData.Stage,0)){
				case 0:
					break;
				case 1:
					MenuStar1.SetActive(true);
					break;
				case 2:
					MenuStar1.SetActive(true);
					MenuStar2.SetActive(true);
					break;
				case 3:
					MenuStar1.SetActive(true);
					MenuStar2.SetActive(true);
					MenuStar3.SetActive(true);
					break;
				}
			}else{
				MenuScore.SetNumber(PlayerPrefs.GetInt("Score_Mode4Ch"+GameData.Chapter+"_St"+GameData.Stage,0));
				switch(PlayerPrefs.GetInt("Star_Mode4Ch"+GameData.Chapter+"_St"+GameData.Stage,0)){
				case 0:
					break;
				case 1:
					MenuStar1.SetActive(true);
					break;
				case 2:
					MenuStar1.SetActive(true);
					MenuStar2.SetActive(true);
					break;
				case 3:
					MenuStar1.SetActive(true);
					MenuStar2.SetActive(true);
					MenuStar3.SetActive(true);
					break;
				}
			}
			
			StartCoroutine(starAnimation());
		}
	}
	private IEnumerator starAnimation (){
		yield return new WaitForSeconds (0.3f);
		StarView.SetActive(true);
		
		MyProcess = Process.Standby;
	}

	/// <summary>
	/// All three stars are switched off so the next openMenu starts from none and turns on only the
	/// earned ones.
	/// </summary>
	public void closeMenu (int menuStage){
		if (MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(WindowClose);
			startMenu.SetActive(false);
			StarView.SetActive(false);
			MenuStar1.SetActive(false);
			MenuStar2.SetActive(false);
			MenuStar3.SetActive(false);
			StartCoroutine(setToStandby());
		}
	}

	#endregion

	/// <summary>
	/// Saves the chosen stage as UserFinalStage so the picker comes back to it, then leaves through
	/// ExitScene case 6.
	/// </summary>
	public void tapStartGame ()
	{
		if (MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(StartGame);
			WhichButtonTap = 6;
			GameData.UserFinalStage = GameData.Stage;
			StartCoroutine (ExitScene());
		}
	}

	/// <summary>
	/// Hides any bubble, waits 2.5 s, then shows a random line in the current language. With
	/// preferredHeight up to 60 the width follows the text, e.g. preferredWidth 400 gives 34+220 =
	/// 254 wide by 90 high. Taller text gets a fixed width of 320 and a height of 110, 135 or 163.
	/// </summary>
	private IEnumerator CatTalkChange ()
	{
		// Stopping the old closer first keeps a close timer from a previous line from shrinking
		// this new bubble early.
		StopCoroutine("closeTalk");
		CatTalkBuble.SetActive(false);
		yield return new WaitForSeconds (2.5f);
		
		if(GameData.UserLanguage == "CN"){
			CatTalkText.text = MainCatTalkText.TextCN[UnityEngine.Random.Range(0,MainCatTalkText.TextCN.Length)];
		}else{
			CatTalkText.text = MainCatTalkText.TextTW[UnityEngine.Random.Range(0,MainCatTalkText.TextTW.Length)];
		}
		
		if(CatTalkText.preferredHeight <= 60.0f){
			CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(34+(CatTalkText.preferredWidth*0.55f), 90);
		}else if(CatTalkText.preferredHeight > 60.0f && CatTalkText.preferredHeight <= 120.0f){
			CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320, 110);
		}else if(CatTalkText.preferredHeight > 120.0f && CatTalkText.preferredHeight <= 180.0f){
			CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320, 135);
		}else if(CatTalkText.preferredHeight > 180.0f){
			CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320, 163);
		}
		Player_SE.PlayOneShot(SE_meowTalk);
		CatTalkBuble.SetActive(true);
		StartCoroutine("closeTalk");//for let close not bug
	}

	/// <summary>
	/// Keeps the bubble for 3 s, scales it to zero over 0.3 s, then hides it. Started by name so
	/// CatTalkChange can stop it.
	/// </summary>
	private IEnumerator closeTalk ()
	{
		yield return new WaitForSeconds (3f);
		iTween.ScaleTo(CatTalkBuble,new Vector3(0,0,0), 0.3f);
		yield return new WaitForSeconds (0.3f);
		CatTalkBuble.SetActive(false);
	}

	/// <summary>
	/// Volume levels: music 0.4, effects 1 and word voice 1 when on, 0 when off. Each setting
	/// defaults to on.
	/// </summary>
	private void AudioPlayerSet (){
		
		if (PlayerPrefs.GetInt("setting_BG",1) == 0){
			Player_BG.volume = 0;
		}else{
			Player_BG.volume = 0.4f;
		}

		if (PlayerPrefs.GetInt("setting_SE",1) == 0){
			Player_SE.volume = 0;
		}else{
			Player_SE.volume = 1;
		}
		
		if (PlayerPrefs.GetInt("setting_OS",1) == 0){//setting_OS
			Player_DayWord.volume = 0;
		}else{
			Player_DayWord.volume = 1;
		}
	}

	/// <summary>
	/// Relabels settings, bottom buttons, the cached daily word, chapter title images and the
	/// challenge image for the current language. It is called on start, after a language toggle and
	/// after reset.
	/// </summary>
	private void LanguageSet (){
		if(GameData.UserLanguage == "CN"){
			if (PlayerPrefs.GetInt("setting_BG",1) == 0){
				SettingText1.text = "音乐：关";
			}else{
				SettingText1.text = "音乐：开";
			}

			if (PlayerPrefs.GetInt("setting_SE",1) == 0){
				SettingText2.text = "音效：关";
			}else{
				SettingText2.text = "音效：开";
			}

			if (PlayerPrefs.GetInt("setting_OS",1) == 0){
				SettingText3.text = "发音：关";
			}else{
				SettingText3.text = "发音：开";
			}
			SettingText4.text = "语言：简中";
			SettingText5.text = "FB粉丝页";
			SettingText6.text = "官方网站";
			dayWordTextChi.text = PlayerPrefs.GetString("DayWordBackUpChiCN");
			DownBtn1.text = "玩家资讯";
			DownBtn2.text = "单词图书馆";
			DownBtn3.text = "主题单词";
			DownBtn4.text = "排行榜";
			ChapNameCN0.sprite = AllSprites[7];
			ChapNameCN1.sprite = AllSprites[8];
			ChapNameCN2.sprite = AllSprites[9];
			ChapNameCN3.sprite = AllSprites[10];
			ChapNameCN4.sprite = AllSprites[11];
			ChapNameCN5.sprite = AllSprites[12];
			ChapNameCN6.sprite = AllSprites[13];
			StartMenuText.text = "最佳成绩";
			ChanImageCN.SetActive(true);
			ChanImageTW.SetActive(false);
			}else{
				if (PlayerPrefs.GetInt("setting_BG",1) == 0){
					SettingText1.text = "音樂：關";
				}else{
					SettingText1.text = "音樂：開";
				}
				if (PlayerPrefs.GetInt("setting_SE",1) == 0){
					SettingText2.text = "音效：關";
				}else{
					SettingText2.text = "音效：開";
				}
				if (PlayerPrefs.GetInt("setting_OS",1) == 0){
					SettingText3.text = "發音：關";
				}else{
					SettingText3.text = "發音：開";
				}
				SettingText4.text = "語言：繁中";
				SettingText5.text = "FB粉絲頁";
				SettingText6.text = "官方網站";
				dayWordTextChi.text = PlayerPrefs.GetString("DayWordBackUpChiTW");
				DownBtn1.text = "玩家資訊";
				DownBtn2.text = "單字圖書館";
				DownBtn3.text = "主題單字";
				DownBtn4.text = "排行榜";
				ChapNameCN0.sprite = AllSprites[0];
				ChapNameCN1.sprite = AllSprites[1];
				ChapNameCN2.sprite = AllSprites[2];
				ChapNameCN3.sprite = AllSprites[3];
				ChapNameCN4.sprite = AllSprites[4];
				ChapNameCN5.sprite = AllSprites[5];
				ChapNameCN6.sprite = AllSprites[6];
				StartMenuText.text = "最佳成績";
				ChanImageCN.SetActive(false);
				ChanImageTW.SetActive(true);
			}
	}

	/// <summary>
	/// Unlocks a chapter house when its purchase flag is 1. GEPT2 runs a one-time check, guarded by
	/// DetectOneTimeGept2: it unlocks if any mode-1 stars exist in chapters 1 or 2, otherwise it
	/// stays locked. The TOEIC house tints two separate images instead of its own Image.
	/// </summary>
	private void CheckIfLockChapter ()
	{

		if(PlayerPrefs.GetInt("buyDixson",0) == 1){
			LockDixson.SetActive(false);
			HouseDixson.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			HouseDixson.GetComponent<Button>().interactable = true;
			HouseDixson.GetComponent<Animator>().applyRootMotion = true;
		}
		
		if(PlayerPrefs.GetInt("DetectOneTimeGept2",0) == 0){
			if(CountAllScore.AllStarChap2_M1+CountAllScore.AllStarChap1_M1==0){
				PlayerPrefs.SetInt("buyGEPT2",0);
			}else{
				PlayerPrefs.SetInt("buyGEPT2",1);
			}
			
			PlayerPrefs.SetInt("DetectOneTimeGept2",1);
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetInt("buyGEPT2",0) == 1){
			LockGept2.SetActive(false);
			HouseGept2.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			HouseGept2.GetComponent<Button>().interactable = true;
			HouseGept2.GetComponent<Animator>().applyRootMotion = true;
		}

		if(PlayerPrefs.GetInt("buyGEPT3",0) == 1){
			LockGept3.SetActive(false);
			HouseGept3.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			HouseGept3.GetComponent<Button>().interactable = true;
			HouseGept3.GetComponent<Animator>().applyRootMotion = true;
		}
		
		if(PlayerPrefs.GetInt("buyGEPT4",0) == 1){
			LockGept4.SetActive(false);
			HouseGept4.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			HouseGept4.GetComponent<Button>().interactable = true;
			HouseGept4.GetComponent<Animator>().applyRootMotion = true;
		}
		
		if(PlayerPrefs.GetInt("buyTOEIC",0) == 1){
			
			LockToeic.SetActive(false);
			ToeicL.color = new Color(1f,1f,1f,1f);
			ToeicR.color = new Color(1f,1f,1f,1f);
			HouseToeic.GetComponent<Button>().interactable = true;
			HouseToeic.GetComponent<Animator>().applyRootMotion = true;
		}
		
		if(PlayerPrefs.GetInt("buyTOEFL",0) == 1){
			LockToefl.SetActive(false);
			HouseToefl.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			HouseToefl.GetComponent<Button>().interactable = true;
			HouseToefl.GetComponent<Animator>().applyRootMotion = true;
		}
	}
	/// <summary>
	/// FBGift is 0 when unset, so the gift shows until the reward is claimed and the value becomes
	/// -1. It is also hidden while InReview is non-zero.
	/// </summary>
	private void CheckIfShowReward (){
		if(PlayerPrefs.GetInt("InReview")==0 && PlayerPrefs.GetInt("FBGift")>=0){
			Gift.SetActive(true);
		}
	}
	/// <summary>
	/// Two-step gift. When FBGift is 0, tapping asks the player to visit the page, and TapYesFB
	/// then sets FBGift to 1. The next tap with 1 grants 2000 coins and sets -1, so the second
	/// check below no longer matches.
	/// </summary>
	public void TapGift ()
	{
		if(PlayerPrefs.GetInt("FBGift") == 1){
			if(GameData.UserLanguage == "CN"){
				messageBox.ShowRewardBox("获得猫金币2000！");
				Player_SE.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+2000);
				SetMoney();
			}else{
				messageBox.ShowRewardBox("獲得貓金幣2000！");
				Player_SE.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+2000);
				SetMoney();
			}
			Gift.SetActive(false);
			//FB Gift Reward ok
			PlayerPrefs.SetInt("FBGift",-1);
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetInt("FBGift") == 0){
			Player_SE.PlayOneShot(tapOK);
			if(GameData.UserLanguage == "CN"){
				messageBox.ShowBox_NotClose("FB按赞免费获得猫金币2000！\n是否前往？");
			}else{
				messageBox.ShowBox_NotClose("FB按讚免費獲得貓金幣2000！\n是否前往？");
			}
			YesNoFBView.SetActive(true);
		}
	}

	public void TapYesFB ()
	{
		Player_SE.PlayOneShot(SE_Jump);
		PlayerPrefs.SetInt("FBGift",1);
		Application.OpenURL ("https://social.example/vocabgame/");
		YesNoFBView.SetActive(false);
		messageBox.CloseBox();
	}

	public void TapNoFB ()
	{
		Player_SE.PlayOneShot(WindowClose);
		YesNoFBView.SetActive(false);
		messageBox.CloseBox();
	}
	
	//new action
	public void TapYesToStore ()
	{
		// Forces Standby so that TapDownButton's own guard passes, then leaves for the store scene
		// (button 5).
		MyProcess = Process.Standby;
		GameData.ifWordSceneToStore = false;//not come from word btn
		TapDownButton(5);
	}
	public void TapNoGoToStore ()
	{
		Player_SE.PlayOneShot(WindowClose);
		YesNoGoTostoreView.SetActive(false);
		StartCoroutine("YESNOsetTStandBy");
		
		messageBox.CloseBox();
	}

	/// <summary>
	/// Only chapters 0 (10000 coins) and 2 (5000 coins) are bought here. On success coins are
	/// deducted, the flag is saved and the houses are refreshed; with too few coins an error sound
	/// and message play. In both cases YESNOsetTStandBy turns map input back on after 0.2 s.
	/// </summary>
	public void TapYES ()
	{
		if(GameData.Chapter == 0){
			if(PlayerPrefs.GetInt("Money") >= 10000){
				Player_SE.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-10000);
				PlayerPrefs.SetInt("buyDixson",1);
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("解锁成功！");
				}else{
					messageBox.ShowBox_AutoClose("解鎖成功！");
				}
				
				
				PlayerPrefs.Save();
				CheckIfLockChapter();
				SetMoney();
			}else{
				Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("猫金币不足！");
				}else{
					messageBox.ShowBox_AutoClose("貓金幣不足！");
				}
			}
			YesNoView.SetActive(false);
			StartCoroutine("YESNOsetTStandBy");
		}
		if(GameData.Chapter == 2){
			
			if(PlayerPrefs.GetInt("Money") >= 5000){
				Player_SE.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-5000);
				PlayerPrefs.SetInt("buyGEPT2",1);
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("解锁成功！");
				}else{
					messageBox.ShowBox_AutoClose("解鎖成功！");
				}
				
				
				PlayerPrefs.Save();
				CheckIfLockChapter();
				SetMoney();
			}else{
				Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("猫金币不足！");
				}else{
					messageBox.ShowBox_AutoClose("貓金幣不足！");
				}
			}
			YesNoView.SetActive(false);
			StartCoroutine("YESNOsetTStandBy");
		}
	}

	public void TapNO ()
	{
		Player_SE.PlayOneShot(WindowClose);
		messageBox.CloseBox();
		YesNoView.SetActive(false);
		StartCoroutine("YESNOsetTStandBy");
	}

	/// <summary>
	/// Turning the object off and on again re-runs its enable behaviour before the coin text is
	/// refreshed.
	/// </summary>
	private void SetMoney (){
		Money.SetActive(false);
		Money.SetActive(true);
		Money.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money",0);
	}

	/// <summary>
	/// Fades in from a full-screen camera fade. Its end is the first point where MyProcess becomes
	/// Standby.
	/// </summary>
	private IEnumerator InScene ()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1.0f,0.2f);
		yield return new WaitForSeconds (0.3f);
		MyProcess = Process.Standby;
	}

	/// <summary>
	/// Clears ifBackFromMapGame, then fades the screen and music out over 0.2 s before loading.
	/// Only case 6, starting a stage, sets the flag again, so coming back from any other scene does
	/// not reopen the stage picker.
	/// </summary>
	private IEnumerator ExitScene ()
	{
		
		MyProcess = Process.wait;
		GameData.ifBackFromMapGame = false;
		iTween.CameraFadeTo(1.0f,0.2f);
		StopCoroutine("YESNOsetTStandBy");
		StopCoroutine("ChangeBGAni");
		iTween.AudioTo(Player_BG.gameObject, 0, 1, 0.2f);
		yield return new WaitForSeconds (0.2f);
		
		
		switch (WhichButtonTap){
		case 1:
			SceneManager.LoadScene("Scene_UserProfile");
			break;
		case 2:
			SceneManager.LoadScene("Scene_CustomWord");
			break;
		case 3:
			SceneManager.LoadScene("Scene_WrongWord");
			break;
		case 4:
			SceneManager.LoadScene("Scene_Rank");
			break;
		case 5:
			GameData.ifWordSceneToStore = false;
			SceneManager.LoadScene("Scene_Store");
			break;
		case 6:
			if(GameData.Chapter<=6){
				GameData.ifBackFromMapGame = true;
			}
			SceneManager.LoadScene("Scene_Loading");
			break;
		case 7:
			SceneManager.LoadScene("Scene_Mission");
			break;
		case 8:
			// The challenge menu runs as chapter 7.
			GameData.Chapter = 7;
			SceneManager.LoadScene ("Scene_ChanllengeMenu");
			break;
		}
	}

	/// <summary>
	/// Started as an IEnumerator, not by name, so StopCoroutine with a string cannot cancel it.
	/// </summary>
	private IEnumerator setToStandby ()
	{
		yield return new WaitForSeconds (0.2f);
		MyProcess = Process.Standby;
	}

	/// <summary>
	/// Unlike setToStandby, this also turns map swiping back on, so it is used when closing
	/// overlays that were opened over the map.
	/// </summary>
	private IEnumerator YESNOsetTStandBy ()
	{
		yield return new WaitForSeconds (0.2f);
		MyProcess = Process.Standby;
		ifInMap = true;
	}

	//teach
	public void showTeachView (){
		Player_SE.PlayOneShot(SE_Jump);
		QuestionData.TeachLoad(GameData.Chapter,GameData.Stage);
		
		Word1.text = QuestionData.EnglishList[0];
		Word2.text = QuestionData.EnglishList[1];
		Word3.text = QuestionData.EnglishList[2];
		Word4.text = QuestionData.EnglishList[3];
		Word5.text = QuestionData.EnglishList[4];
		Word6.text = QuestionData.EnglishList[5];
		Word7.text = QuestionData.EnglishList[6];
		Word8.text = QuestionData.EnglishList[7];
		Word9.text = QuestionData.EnglishList[8];
		Word10.text = QuestionData.EnglishList[9];
		Describe1.text = QuestionData.DescriptionList[0];
		Describe2.text = QuestionData.DescriptionList[1];
		Describe3.text = QuestionData.DescriptionList[2];
		Describe4.text = QuestionData.DescriptionList[3];
		Describe5.text = QuestionData.DescriptionList[4];
		Describe6.text = QuestionData.DescriptionList[5];
		Describe7.text = QuestionData.DescriptionList[6];
		Describe8.text = QuestionData.DescriptionList[7];
		Describe9.text = QuestionData.DescriptionList[8];
		Describe10.text = QuestionData.DescriptionList[9];
		
		TeachView.SetActive(true);
		startMenu.SetActive(false);
		
		if(GameData.LearnModeAutoPlay == true){
			Check_LMAP.SetActive(true);
		}else{
			Check_LMAP.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("setting_BG",1) == 0){
			Player_BG.volume = 0;
		}else{
			Player_BG.volume = 0.2f;
		}
		StarOrStopTeach();
	}

	/// <summary>
	/// ResetWord first stops any running playback, so tapping it again restarts the sequence
	/// instead of layering audio.
	/// </summary>
	public void StarOrStopTeach (){
		ResetWord();
		if(GameData.LearnModeAutoPlay == true){
			StartCoroutine("PlayTeach");
		}
	}

	/// <summary>
	/// When music is on, it is restored to 0.5, not AudioPlayerSet's 0.4.
	/// </summary>
	public void CloseTeaceView (){
		ResetWord();
		Player_SE.PlayOneShot(WindowClose);
		TeachView.SetActive(false);
		startMenu.SetActive(true);
		
		if (PlayerPrefs.GetInt("setting_BG",1) == 0){
			
		}else{
			Player_BG.volume = 0.5f;
		}
	}

	/// <summary>
	/// Plays the ten words in order, about 2 s each. The word is spoken, it grows to 1.1 over 1 s
	/// and shrinks back over 1 s. The dark bar steps down 100 units per row, from y 470 to -430.
	/// </summary>
	private IEnumerator PlayTeach ()
	{
		yield return new WaitForSeconds (0.5f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word1.text);
		TeachVoice.PlayOneShot(TeachWord);
		WordDarkBG.transform.localPosition = new Vector2(0,470);
		iTween.ScaleTo(Word1.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word1.transform.gameObject,new Vector3(1f,1f,1f), 1);//1sec
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word2.text);
		WordDarkBG.transform.localPosition = new Vector2(0,370);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word2.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word2.transform.gameObject,new Vector3(1f,1f,1f), 1);
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word3.text);
		WordDarkBG.transform.localPosition = new Vector2(0,270);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word3.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word3.transform.gameObject,new Vector3(1f,1f,1f), 1);
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word4.text);
		WordDarkBG.transform.localPosition = new Vector2(0,170);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word4.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word4.transform.gameObject,new Vector3(1f,1f,1f), 1);
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word5.text);
		WordDarkBG.transform.localPosition = new Vector2(0,70);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word5.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word5.transform.gameObject,new Vector3(1f,1f,1f), 1);
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word6.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-30);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word6.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word6.transform.gameObject,new Vector3(1f,1f,1f), 1);
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word7.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-130);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word7.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word7.transform.gameObject,new Vector3(1f,1f,1f), 1);
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word8.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-230);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word8.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word8.transform.gameObject,new Vector3(1f,1f,1f), 1);
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word9.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-330);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word9.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word9.transform.gameObject,new Vector3(1f,1f,1f), 1);
		yield return new WaitForSeconds (1);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word10.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-430);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word10.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
		yield return new WaitForSeconds (1);
		iTween.ScaleTo(Word10.transform.gameObject,new Vector3(1f,1f,1f), 1);
		ResetWord();
	}

	/// <summary>
	/// Plays one row, 1 to 10, with the same voice, scale and bar position as PlayTeach. It then
	/// hands the word to PlayWord, which is started by name so ResetWord can stop it.
	/// </summary>
	public void PlayOneWord (int Num){
		ResetWord();
		switch(Num){
		case 1:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word1.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,470);
			iTween.ScaleTo(Word1.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word1);
			break;
		case 2:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word2.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,370);
			iTween.ScaleTo(Word2.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word2);
			break;
		case 3:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word3.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,270);
			iTween.ScaleTo(Word3.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word3);
			break;
		case 4:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word4.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,170);
			iTween.ScaleTo(Word4.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word4);
			break;
		case 5:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word5.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,70);
			iTween.ScaleTo(Word5.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word5);
			break;
		case 6:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word6.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-30);
			iTween.ScaleTo(Word6.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word6);
			break;
		case 7:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word7.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-130);
			iTween.ScaleTo(Word7.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word7);
			break;
		case 8:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word8.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-230);
			iTween.ScaleTo(Word8.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word8);
			break;
		case 9:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word9.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-330);
			iTween.ScaleTo(Word9.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word9);
			break;
		case 10:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word10.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-430);
			iTween.ScaleTo(Word10.transform.gameObject,new Vector3(1.1f,1.1f,1.1f), 1);
			StartCoroutine("PlayWord", Word10);
			break;
		}
	}

	/// <summary>
	/// After 1 s the word shrinks back and the bar parks at y 660, its hidden spot.
	/// </summary>
	private IEnumerator PlayWord (Text Word)
	{
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo(Word.transform.gameObject,new Vector3(1f,1f,1f), 1);
		WordDarkBG.transform.localPosition = new Vector2(0,660);
	}

	/// <summary>
	/// Stops both playback coroutines (possible because both were started by name), hides the bar
	/// and snaps every word to normal scale. A tween that is still running can therefore be cut off
	/// mid-way.
	/// </summary>
	private void ResetWord (){
		StopCoroutine("PlayTeach");
		StopCoroutine("PlayWord");
		WordDarkBG.transform.localPosition = new Vector2(0,660);
		Word1.transform.localScale = new Vector3(1f,1f,1f);
		Word2.transform.localScale = new Vector3(1f,1f,1f);
		Word3.transform.localScale = new Vector3(1f,1f,1f);
		Word4.transform.localScale = new Vector3(1f,1f,1f);
		Word5.transform.localScale = new Vector3(1f,1f,1f);
		Word6.transform.localScale = new Vector3(1f,1f,1f);
		Word7.transform.localScale = new Vector3(1f,1f,1f);
		Word8.transform.localScale = new Vector3(1f,1f,1f);
		Word9.transform.localScale = new Vector3(1f,1f,1f);
		Word10.transform.localScale = new Vector3(1f,1f,1f);
	}

	/// <summary>
	/// Toggles auto-play, stored inversely in AutoLearnPlayOff (0 means on). Turning it on starts
	/// PlayTeach at once; turning it off stops any playback.
	/// </summary>
	public void tapAutoplay (){
		Player_SE.PlayOneShot(SE_GO);
		if(GameData.LearnModeAutoPlay == false){
			GameData.LearnModeAutoPlay = true;
			PlayerPrefs.SetInt("AutoLearnPlayOff",0);
			Check_LMAP.SetActive(true);
			ResetWord();
			StartCoroutine("PlayTeach");
		}else{
			GameData.LearnModeAutoPlay = false;
			PlayerPrefs.SetInt("AutoLearnPlayOff",1);
			Check_LMAP.SetActive(false);
			ResetWord();
		}
	}

	/// <summary>
	/// Loads the new chapter background into NewBG2, fades NewBG1 toward GameData.ColorNO over 0.5
	/// s, then copies the sprite into NewBG1 and snaps its colour back to GameData.ColorON. This
	/// matches the 0.4 s map tween.
	/// </summary>
	private IEnumerator ChangeBGAni (){
		NewBG2.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG"+GameData.MapPostion);
		NewBG1.CrossFadeColor(GameData.ColorNO, 0.5f, true, true);//alpha
		yield return new WaitForSeconds (0.5f);
		NewBG1.sprite = NewBG2.sprite;
		NewBG1.CrossFadeColor(GameData.ColorON, 0.0f, true, true);//alpha
	}

}
