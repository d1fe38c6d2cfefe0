/*
 * Shows the saved list of wrongly answered words as up to 40 prefab rows per page across five
 * pages. The player can delete a row, play a word's voice clip, buy 10 more slots with coins, and
 * start a quiz once at least 10 words exist. Start reads the audio settings, loads WrongWordData,
 * builds the rows and starts the fade-in. The shared MyProcess state gates every button and row
 * handler, so input is ignored until the fade-in sets Standby and while a handler has set wait.
 * Page switches and deletions reuse the same row objects, refilling their text from WrongWordData
 * by index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Collections;            //使用C#.NET的"IEnumerator"表示式。
using System.Collections.Generic;    //使用C#.NET的"List<>"變數型態。
using System.Text.RegularExpressions;//使用Regex文字檢查。

public class Main_WrongWord : MonoBehaviour
{
	//遊戲進行式
	public enum Process{
		/// <summary>
		/// Ready is the default value of MyProcess, so every handler ignores input until InScene
		/// switches it to Standby after the 0.3 s fade.
		/// </summary>
		Ready,
		Standby,
		/// <summary>
		/// Set while a handler or a scene exit is running; the Standby checks reject input
		/// meanwhile.
		/// </summary>
		wait
	}

	//宣告
	private Process MyProcess;
	public Text TitleText;
	public Text WordCountText;
	public Button GoGameBtn;
	public RectTransform ScrollbarTransform;
	public MessageBox messageBox;

	public GameObject SelectModeView; //選擇模式的視窗物件

	public AudioClip SE_Back;
	public AudioClip SE_OK;
	public AudioClip SE_Delete;
	public AudioClip SE_GO;
	public AudioClip SE_CloseWindows;
	public AudioClip SE_Start;

	//這個場景的音效撥放控制
	private AudioSource SE_AudioPlayer;
	public AudioSource BG_AudioPlayer;
	public AudioSource Voice_AudioPlayer;

	public GameObject WordObj_Prefab; //關卡中每個選單式畫面，把Prefab拉近來。
	public RectTransform WordLibContent;

	/// <summary>
	/// Built once in CreationWrongWordList with at most 40 rows; later pages reuse these same rows
	/// instead of creating more.
	/// </summary>
	private List<UI_WrongWord> WordObjs = new List<UI_WrongWord>(); //每個關卡畫面物件陣列

	public float WordObj_High = 200.0f; //關卡畫頁每一個次物件的高度
	private int WordCount; //紀錄 WrongWordData 的單字數

	public Scrollbar Scroll;

	//頁數Btn
	public GameObject PageBtnObj;
	/// <summary>
	/// Buttons for pages 2 to 5, which CheckIfPageBtnHide greys out when there are too few words to
	/// fill them.
	/// </summary>
	public Button Page2Btn,Page3Btn,Page4Btn,Page5Btn;
	/// <summary>
	/// Marker moved under the active page button, at x -257, -129, 0, 129 and 257 for pages 1 to 5.
	/// </summary>
	public Transform ON;
	/// <summary>
	/// Current page, 1 to 5, read by OnDelObj to refresh the same page after a deletion.
	/// </summary>
	private int PAGE;
	public Text BtnText5,BtnText4,BtnText3,BtnText2;

	//用來檢查是否刪除Obj過
	bool ifTapDelete = false;

	//Page選單物件
	public GameObject YesNoView;
	/// <summary>
	/// Shows the balance from the "Money" PlayerPrefs key while the purchase dialog is open.
	/// </summary>
	public Text Money;

	public GameObject BtnAdd; //單字增加按鈕
	//--------------------------------------------------------------基本方法

	void Start(){
		//先調整音量
		AudioPlayerSet();

		//讀取暫存資料
		WrongWordData.LoadData ();

		//語系設定
		LanguageSet ();

		//依據儲存的單字數量生成對應的物件，並設定Content長度
		WordCount = WrongWordData.WrongWord.EnglishList.Count;
		// Reads WordCount, so it must follow the line above, and LoadData must already have filled
		// WrongWordData.
		CreationWrongWordList();

		//劇情式物件設定
		StartCoroutine(InScene());

		//頁數選擇按鈕
		CheckIfPageBtnHide ();

		//是否給予服務物件
		if (PlayerPrefs.GetInt ("buySPACE", 0) == 0) {
			// Without the "buySPACE" flag the add-space button is shown, and the page buttons only
			// while the capacity is above 40, so bought slots past word 40 can be reached.
			PageBtnObj.SetActive (GameData.WordMaxCount > 40);
			BtnAdd.SetActive (true);
		}

		print("WordCount=" + WordCount);
		print(WordLibContent.sizeDelta);
	}

	//隱藏或顯示單字物件
	void HideOrShowWordObj(){
		// A row counts as empty when its WrongWord text is empty, as the page handlers' reset loop
		// leaves slots that have no word on the current page.
		for( int a = 0 ; a < 40 && a < WordCount+1 && a < WordObjs.Count ; ++a )
			if( WordObjs[a].WrongWord.text == string.Empty)
				WordObjs[a].gameObject.SetActive(false);
			else
				WordObjs[a].gameObject.SetActive(true);


	}

	/// <summary>
	/// Each switch is read from PlayerPrefs with a default of 1 (on), and 0 mutes that source;
	/// otherwise background and effects play at 0.7 and voice at 1.0. The effects source is the
	/// AudioSource on this same GameObject, so one must be attached.
	/// </summary>
	void AudioPlayerSet(){
		//取得正確音效撥放物件
		SE_AudioPlayer = GetComponent<AudioSource>();

		//先調整音量
		if(PlayerPrefs.GetInt("setting_BG",1) == 0)
			BG_AudioPlayer.volume = 0.0f;
		else
			BG_AudioPlayer.volume = 0.7f;

		if(PlayerPrefs.GetInt("setting_SE",1) == 0)
			SE_AudioPlayer.volume = 0.0f;
		else
			SE_AudioPlayer.volume = 0.7f;

		if(PlayerPrefs.GetInt("setting_OS",1) == 0)
			Voice_AudioPlayer.volume = 0.0f;
		else
			Voice_AudioPlayer.volume = 1.0f;
	}

	//依據目前使用的語系，設定選項和按鈕的文字
	void LanguageSet(){
		// Any language value other than "CN" gets the Traditional Chinese title.
		if(GameData.UserLanguage=="CN")
			TitleText.text = "最近答错单词";
		else
			TitleText.text = "最近答錯單字";
	}

	/// <summary>
	/// Creates one row per word, capped by GameData.WordMaxCount and by 40. Row a goes at y = -100
	/// - WordObj_High*a and is filled in reverse list order, so the last list entry is shown as
	/// number 1. Example: 12 words with a cap of 40 give 12 rows, the last at y = -2300, and a
	/// Content height of 200*12+85 = 2485.
	/// </summary>
	void CreationWrongWordList()
	{
		for( int a = 0 ;  a < WordCount && ( a < GameData.WordMaxCount && a < 40 )  ; ++a ){
			//生成Prefab物件
			GameObject _object = Instantiate(WordObj_Prefab);
			_object.transform.parent = WordLibContent.transform;
			_object.transform.localPosition = new Vector2(10.0f , -100.0f-WordObj_High*a);

			//抓取物件控制
			UI_WrongWord WordObj = _object.GetComponent<UI_WrongWord>();

			//把資料存取到選單內
			WordObj.DataLoad(WordCount-1-a);

			//事件註冊
			WordObj.OnDelEvent += OnDelObj;
			WordObj.OnPlayVoiceEvent += OnPlayVoice;

			//放入陣列
			WordObjs.Add(WordObj);

			//設定單字編號
			WordObjs[a].wordNum.text = string.Empty + (a+1);
		}
			
		//依照當前開啟的單字數，設定高度
		WordLibContent.sizeDelta = new Vector2(WordLibContent.sizeDelta.x , WordObj_High*WordObjs.Count + 85.0f );

		//設定文字
		WordCountUISet ();

		//Send to Page1
		PAGE = 1;
	}

	/// <summary>
	/// Page n needs more than 40*(n-1) words. For example, with 85 words pages 2 and 3 stay usable
	/// while 4 and 5 are greyed out. Buttons are only disabled here; nothing in this class turns
	/// them back on.
	/// </summary>
	void CheckIfPageBtnHide(){
		if (WordCount <= 160) {
			Page5Btn.interactable = false;
			Page5Btn.image.color = new Color (0.5f, 0.5f, 0.5f, 0.6f);
			BtnText5.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		} 
		if (WordCount <= 120) {
			Page4Btn.interactable = false;
			Page4Btn.image.color = new Color (0.5f, 0.5f, 0.5f, 0.6f);
			BtnText4.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		}
		if (WordCount <= 80) {
			Page3Btn.interactable = false;
			Page3Btn.image.color = new Color (0.5f, 0.5f, 0.5f, 0.6f);
			BtnText3.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		}
		if (WordCount <= 40) {
			Page2Btn.interactable = false;
			Page2Btn.image.color = new Color (0.5f, 0.5f, 0.5f, 0.6f);
			BtnText2.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		}
	}
		

	//---------------------------------------------------------------按鈕區
	public void TabPage1(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));//切換音效
			// After a deletion the scroll position is kept and the flag is consumed; otherwise the
			// scrollbar is set back to 1.
			if (ifTapDelete)
				ifTapDelete = false;
			else
				Scroll.value = 1.0f;
			//reset text
			for (int a = 0; a <= WordCount && a < 40 && a < WordObjs.Count; a++) {
				WordObjs [a].WrongWord.text = string.Empty;
				WordObjs [a].wordNum.text = string.Empty + (a+1);
			}
			//append text
			for (int c = 0; c+1 <= WordCount && c < 40; c++) {
				WordObjs[c].DataLoad (WordCount-1-c);
			}
			HideOrShowWordObj ();

			ON.localPosition = new Vector2 (-257.0f, 2.0f);
			PAGE = 1;
			MyProcess = Process.Standby;
		}
	}
		
	/// <summary>
	/// Same steps as TabPage1 with numbering offset by 40: with 55 words, rows 41 to 55 get indices
	/// 14 down to 0 and the other 25 rows are hidden.
	/// </summary>
	public void TabPage2(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));//切換音效
			if (ifTapDelete)
				ifTapDelete = false;
			else
				Scroll.value = 1.0f;
			//reset text
			for (int a = 0; a < 40; a++) {
				WordObjs [a].WrongWord.text = string.Empty;
				WordObjs [a].wordNum.text = string.Empty + (a+41);
			}
			//append text
			for (int c = 0; c+41 <= WordCount && c < 40; c++) {
				WordObjs[c].DataLoad (WordCount-41-c);
			}
			HideOrShowWordObj ();

			ON.localPosition = new Vector2 (-129.0f, 2.0f);
			PAGE = 2;
			MyProcess = Process.Standby;
		}
	}
		
	/// <summary>
	/// Same steps with an offset of 80, showing numbers 81 to 120 and loading index WordCount-81-c
	/// into row c.
	/// </summary>
	public void TabPage3(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));//切換音效
			if (ifTapDelete)
				ifTapDelete = false;
			else
				Scroll.value = 1.0f;
			//reset text
			for (int a = 0; a < 40; a++) {
				WordObjs [a].WrongWord.text = string.Empty;
				WordObjs [a].wordNum.text = string.Empty + (a+81);
			}
			//append text
			for (int c = 0; c+81 <= WordCount && c < 40; c++) {
				WordObjs[c].DataLoad (WordCount-81-c);
			}
			HideOrShowWordObj ();

			ON.localPosition = new Vector2 (0.0f, 2.0f);
			PAGE = 3;
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Same steps with an offset of 120, showing numbers 121 to 160 and loading index
	/// WordCount-121-c into row c.
	/// </summary>
	public void TabPage4(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));//切換音效
			if (ifTapDelete)
				ifTapDelete = false;
			else
				Scroll.value = 1.0f;
			//reset text
			for (int a = 0; a < 40; a++) {
				WordObjs [a].WrongWord.text = string.Empty;
				WordObjs [a].wordNum.text = string.Empty + (a+121);
			}
			//append text
			for (int c = 0; c+121 <= WordCount && c < 40; c++) {
				WordObjs[c].DataLoad (WordCount-121-c);
			}
			HideOrShowWordObj ();

			ON.localPosition = new Vector2 (129.0f, 2.0f);
			PAGE = 4;
			MyProcess = Process.Standby;
		}
	}
	/// <summary>
	/// Same steps with an offset of 160, showing numbers 161 to 200 and loading index
	/// WordCount-161-c into row c.
	/// </summary>
	public void TabPage5(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));//切換音效
			if (ifTapDelete)
				ifTapDelete = false;
			else
				Scroll.value = 1.0f;
			//reset text
			for (int a = 0; a < 40; a++) {
				WordObjs [a].WrongWord.text = string.Empty;
				WordObjs [a].wordNum.text = string.Empty + (a+161);
			}
			//append text
			for (int c = 0; c+161 <= WordCount && c < 40; c++) {
				WordObjs[c].DataLoad (WordCount-161-c);
			}
			HideOrShowWordObj ();

			ON.localPosition = new Vector2 (257.0f, 2.0f);
			PAGE = 5;
			MyProcess = Process.Standby;
		}
	}

		
	//重置單字選單的物件
	void ResetWrongWordList(){
		if (WrongWordData.WrongWord.EnglishList.Count > 0) {
			print("重置選單..");

			// Walks from the last list index down, giving row a the position and data of index a,
			// for at most GameData.WordMaxCount rows.
			for (int a = WrongWordData.WrongWord.EnglishList.Count -1 ,Times = 0; a >= 0 && Times < GameData.WordMaxCount  ; --a ,++Times){
				WordObjs[a].transform.localPosition = new Vector2(10.0f , -100.0f - (WordObj_High*a));
				WordObjs[a].DataLoad(a);
			}

			WordLibContent.sizeDelta = new Vector2 (WordLibContent.sizeDelta.x, WordObj_High * WordObjs.Count + 90.0f);

			WordCountUISet();
		}
	}
	//---------------------------------------------------------------特殊方法
	//初始化使用者介面元素坐標
	void UIInitialize(){
		// Picks the scrollbar x from the height/width ratio. For example, 1920x1080 gives 1.78 and
		// x 318, while 2048x1536 gives 1.33 and x 380.
		float ratio = (float)Screen.height / (float)Screen.width;
		if (ratio > 1.7f) {
			ScrollbarTransform.localPosition = new Vector3 (318.0f, 500.0f, 0.0f);
		}else if (ratio > 1.55f) {
			ScrollbarTransform.localPosition = new Vector3 (354.0f, 500.0f, 0.0f);
		}else if (ratio > 1.4f) {
			ScrollbarTransform.localPosition = new Vector3 (377.0f, 500.0f, 0.0f);
		}else {
			ScrollbarTransform.localPosition = new Vector3 (380.0f, 500.0f, 0.0f);
		}
	}
	//----------------------過場
	//進入場景
	IEnumerator InScene(){
		UIInitialize ();
		// Adds a camera fade overlay and fades in from opaque over 0.3 s; MyProcess becomes
		// Standby only after that wait.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1.0f, 0.3f);
		yield return new WaitForSeconds(0.3f);

		MyProcess = Process.Standby;

		// No rows means no saved words, so a self-closing hint is shown.
		if ( WordObjs.Count == 0 ) {
			if (GameData.UserLanguage == "CN")
				messageBox.ShowBox_AutoClose ("无任何单字，快去挑战关卡吧！");
			else
				messageBox.ShowBox_AutoClose("無任何單字，快去挑戰關卡吧！");
		}
	}

	//進入遊戲場景
	IEnumerator ExitSceneToGame(){
		// Blocks further input and fades the screen and music over 0.2 s, then loads the loading
		// scene with GameData.Chapter set to 8.
		MyProcess = Process.wait;
		iTween.CameraFadeTo(1.0f, 0.2f);
		iTween.AudioTo(BG_AudioPlayer.gameObject, 0.0f, 1.0f,0.2f);
		yield return new WaitForSeconds(0.2f);

		GameData.Chapter = 8;
		SceneManager.LoadScene("Scene_Loading");
	}

	//回上層場景
	IEnumerator ExitSceneToBack(){
		MyProcess = Process.wait;
		// GameMode is reset to 1 before returning to the menu.
		GameData.GameMode = 1;

		iTween.CameraFadeTo(1.0f, 0.2f);
		iTween.AudioTo(BG_AudioPlayer.gameObject,0.0f, 1.0f,0.2f);
		yield return new WaitForSeconds(0.2f);

		SceneManager.LoadScene("Scene_Menu");
	}
		
	//事件
	//--------------------------------------------------------------按鈕區
	public void OnBackBtn(){
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (SE_Back);
			StartCoroutine (ExitSceneToBack ());
		}
	}

	public void OnToGameBtn(){
		if (MyProcess == Process.Standby) {
			// Starting requires at least 10 saved words; with fewer, a notice is shown and the
			// scene stays.
			if (WordCount >= 10) {
				SE_AudioPlayer.PlayOneShot (SE_OK);
				StartCoroutine (ExitSceneToGame ());
			} else {
				SE_AudioPlayer.PlayOneShot (SE_OK);
				if(GameData.UserLanguage=="CN")
					messageBox.ShowBox_AutoClose ("开始测验需10个以上单字！");
				else
					messageBox.ShowBox_AutoClose ("開始測驗需10個以上單字！");
			}
		}
	}

	//------------單字刪除鍵、聲音鍵
	// OnDelObj 接受方法
	void OnDelObj(UI_WrongWord WrongObj)
	{
		// Deletes by the row's word text, saves, and recounts. It returns to Standby before the
		// page refresh because each TabPage method only runs in Standby.
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot (SE_Delete);
			print ("刪除" + WrongObj.WrongWord.text);
			//資料-刪除
			WrongWordData.DelWrongWord (WrongObj.WrongWord.text);
			//資料-儲存
			WrongWordData.SaveData ();
			//場景-刷新
			WordCount = WrongWordData.WrongWord.EnglishList.Count;

			WordCountUISet ();
			CheckIfPageBtnHide ();
			MyProcess = Process.Standby;

			// Makes the following page refresh keep the current scroll position instead of
			// resetting it.
			ifTapDelete = true;
			//刷新該頁
			switch (PAGE) {
			case 1: 
				TabPage1 ();
				break;
			case 2: 
				TabPage2 ();
				break;
			case 3:
				TabPage3 ();
				break;
			case 4: 
				TabPage4 ();
				break;
			case 5: 
				TabPage5 ();
				break;
			}
		}
	}

	// OnPlayVoice 接受方法
	void OnPlayVoice(UI_WrongWord WrongObj){
		if (MyProcess == Process.Standby) {
			// The clip path is the word text itself; a word without a matching resource loads null
			// and nothing plays.
			AudioClip tempAudioClip = (AudioClip)Resources.Load("Sound/Voice/" + WrongObj.WrongWord.text);
			if (tempAudioClip != null) {
				Voice_AudioPlayer.PlayOneShot (tempAudioClip);
			}
		}
	}
		
	//按鈕文案
	void WordCountUISet(){
		// Shows the count over the capacity, e.g. "12/40".
		WordCountText.text = WordCount + "/" + GameData.WordMaxCount;
	}

	//----------下方按鈕文字介面設定

	//按下進入遊戲進行鈕
	//＊顯示遊戲模式選擇
	public void ShowSelectMode(){
		if (MyProcess == Process.Standby) {
			if (WordCount >= 10) {
				SE_AudioPlayer.PlayOneShot (SE_GO);
				SelectModeView.SetActive (true);
			} else {
				SE_AudioPlayer.PlayOneShot (SE_OK);
				if(GameData.UserLanguage=="CN")
					messageBox.ShowBox_AutoClose ("开始测验需10个以上单字！");
				else
					messageBox.ShowBox_AutoClose ("開始測驗需10個以上單字！");
			}
		}
	}
	//＊關閉遊戲模式選擇
	public void CloseSelectMode(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot (SE_CloseWindows);
			SelectModeView.SetActive (false);
			MyProcess = Process.Standby;
		}
	}

	//按下模式1進行鈕
	public void tapGameMode1(){
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (SE_Start); 
			// The chosen mode is stored in GameData before the scene exit reads it in the next
			// scene.
			GameData.GameMode = 1;
			StartCoroutine (ExitSceneToGame ());
		}
	}
	//按下模式2進行鈕
	public void tapGameMode2(){
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (SE_Start); 
			GameData.GameMode = 2;
			StartCoroutine (ExitSceneToGame ());
		}
	}


	//-------------新增題目書格數-------------
	public void TapAddSpace(){
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Jump"));

			// Only used in the prompt text; TapYES charges its own literal 3000, so both must
			// change together.
			int Price = 3000;

			//如果字數目前未滿40格
			if (PlayerPrefs.GetInt ("MoneySpace") < 2) {
				if (GameData.UserLanguage == "CN")
					messageBox.ShowBox_NotClose ("使用" + Price + "猫金币\n扩充字库容量10格？");
				else
					messageBox.ShowBox_NotClose ("使用" + Price + "貓金幣\n擴充字庫容量10格？");
				YesNoView.SetActive (true);
				Money.text = "" + PlayerPrefs.GetInt ("Money", 0);
			}else {
				if (GameData.UserLanguage == "CN")
					messageBox.ShowBox ("更多空间请至游戏商店购买！");
				else
					messageBox.ShowBox ("更多空間請至遊戲商店購買！");
			}
		}
	}
	//跳出YES NO 對話框
	public void TapYES(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			//判斷如果金額足夠
			if (PlayerPrefs.GetInt ("Money") >= 3000) {
				SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/spend_coin"));
				PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") - 3000);
				PlayerPrefs.SetInt ("MoneySpace", PlayerPrefs.GetInt ("MoneySpace") + 1);
				GameData.WordMaxCount += 10;
				PlayerPrefs.Save ();
				Money.text = "" + PlayerPrefs.GetInt ("Money", 0);
				if (GameData.UserLanguage == "CN") {
					messageBox.ShowBox_NotClose ("扩充10格成功！");
				} else {
					messageBox.ShowBox_NotClose ("擴充10格成功！");
				}	
				// Started by name, so the string must match the ResetThisScene method exactly.
				StartCoroutine ("ResetThisScene");
			} else {
				SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));//切換音效
				if (GameData.UserLanguage == "CN")
					messageBox.ShowBox_AutoClose ("猫金币不足！");
				else
					messageBox.ShowBox_AutoClose ("貓金幣不足！");
			}
			MyProcess = Process.Standby;
			YesNoView.SetActive (false);
		}
	}
		
	public void TapNO(){
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_RankSwitch"));
			messageBox.CloseBox ();
			YesNoView.SetActive (false);
		}
	}

	//重新整理這個場景
	IEnumerator ResetThisScene(){
		yield return new WaitForSeconds(0.8f);
		SceneManager.LoadScene("Scene_WrongWord");
	}
		
}
