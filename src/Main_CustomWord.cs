/*
 * Runs the word-library scene, where six word books are browsed 40 words per page and words can be
 * sorted, moved, deleted or heard, extra books bought, and a quiz started. Book number 1 reads
 * CustomWordData, 2 reads WrongWordData and 3 to 6 read UserWordData1 to UserWordData4; move
 * targets 1 to 4 are those same user books. MyProcess acts as a lock: handlers run only in Standby
 * and hold wait while working. Each page change runs ClearWordContent, LoadWordContent,
 * WordObjSetNumber, PageButtonLightControl and HideOrShowWordObj over the shared CurBookNum, PAGE,
 * WordCount, IfSorted and SortedList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One instance owns every panel, button and audio source of the scene; the 40 list slots are built
/// once and reused for every book and page.
/// </summary>
public class Main_CustomWord : MonoBehaviour {
	/// <summary>
	/// Ready is the state before InScene finishes its fade, Standby accepts input, and wait blocks
	/// every guarded handler.
	/// </summary>
	public enum Process{Ready,Standby,wait};
	private Process MyProcess;
	/// <summary>
	/// Static, so the last opened book number outlives a scene reload.
	/// </summary>
	public static int CurBookNum = 1;

	private List<UI_CustomWord> WordObjs = new List<UI_CustomWord> ();
	/// <summary>
	/// Vertical spacing between list slots, also used to size the scroll content.
	/// </summary>
	private float WordObj_High = 200f;
	private Color ColorActiveOFF = new Color (0.5f, 0.5f, 0.5f, 0.7f);
	private Color ColorActiveON = new Color (1f, 1f, 1f, 1f);
	/// <summary>
	/// Holds the current book's words in descending text order; it is filled only by SortWithABC
	/// and read only while IfSorted is true.
	/// </summary>
	private List<TempSortWord> SortedList = new List<TempSortWord> ();

	public Text TitleText, WordCountText; 
	public Button GoGameBtn; 
	public RectTransform ScrollbarTransform; 
	public MessageBox messageBox;
	public GameObject SelectModeView;

	public AudioClip SE_OK, SE_Delete, SE_GO, SE_CloseWindows, SE_Start;
	private AudioSource SE_AudioPlayer;
	public AudioSource BG_AudioPlayer, Voice_AudioPlayer;

	public GameObject WordObj_Prefab;
	public RectTransform WordLibContent;
	private int WordCount;
	public Scrollbar  Scroll;
	public GameObject PageBtnObj;
	public Button Page2Btn, Page3Btn, Page4Btn, Page5Btn;
	public Transform ON;
	private int PAGE;
	public Text BtnText5,BtnText4,BtnText3,BtnText2;
	private bool ifTapDelete;

	public GameObject YesNoView;
	public Text Money;

	public GameObject scrollView,bookView,inBookButtonView;
	public Text bookWordNumA,bookWordNumB,bookWordNumC,bookWordNumD,bookWordNumE,bookWordNumF;

	private bool ifWordItemsExist;
	private int hideCount;

	public Text TitleName;
	public Text BookName1,BookName2,BookName3,BookName4,BookName5,BookName6;

	public GameObject UserBook1Btn;
	public GameObject UserBook2Btn;
	public GameObject UserBook3Btn;
	public GameObject UserBook4Btn;
	public GameObject BuyBookBtn;
	int BookPrice;

	public GameObject WordFunctionView;
	UI_CustomWord CurrentWordObj;
	string English,Chinese,Description;

	public GameObject WordFunMessageView;
	public Text WordFunMessage;
	int WordMessageResult;

	public Button MoveToBookBtn1,MoveToBookBtn2,MoveToBookBtn3,MoveToBookBtn4;

	bool IfSorted;
	public Image SortBtnTime,SortBtnABC;

	public GameObject ToStoreBtn,GotoWordWebBtn;

	public Text InBookName;

	public GameObject TopUI;

	public GameObject ModeArrow;
	public Text ModeName;

	void Start () {
		AudioPlayerSet ();
		LanguageSet ();
		StartCoroutine (InScene());
		// With the space purchase the cap is a flat 200; otherwise it is 40 plus 10 per MoneySpace
		// level, so level 3 gives 70.
		if (PlayerPrefs.GetInt ("buySPACE", 0) == 1) {
			GameData.WordMaxCount = 200;
			ToStoreBtn.SetActive (false);
		} else {
			GameData.WordMaxCount = 40 + 10 * PlayerPrefs.GetInt ("MoneySpace", 0);
		}
		// Book data is loaded before SetAllBookWordNum, which reads the loaded list counts for the
		// six cover labels.
		CheckHowManyBookBuy ();
		UserWordData1.LoadData ();
		UserWordData2.LoadData ();
		UserWordData3.LoadData ();
		UserWordData4.LoadData ();
		WrongWordData.LoadData ();
		CustomWordData.LoadData ();
		SetAllBookWordNum ();
	}

	void Update () {
		// Escape acts like the back button, but only when no other step holds the wait state.
		if (Input.GetKeyDown (KeyCode.Escape) && MyProcess == Process.Standby) {
			OnBackBtn ();
		}
	}

	#region Parpare
	void AudioPlayerSet () {
		SE_AudioPlayer = GetComponent<AudioSource> ();
		// Each setting defaults to 1 (on) when absent; 0 mutes its source.
		if (PlayerPrefs.GetInt ("setting_BG", 1) == 0) {
			BG_AudioPlayer.volume = 0;
		}  else {
			BG_AudioPlayer.volume = 0.5f;
		}
		if (PlayerPrefs.GetInt ("setting_SE", 1) == 0) {
			SE_AudioPlayer.volume = 0;
		} else {
			SE_AudioPlayer.volume = 0.6f;
		}
		if (PlayerPrefs.GetInt ("setting_OS", 1) == 0) {
			Voice_AudioPlayer.volume = 0;
		} else {
			Voice_AudioPlayer.volume = 1f;
		}
	}

	void LanguageSet(){
		// The CN branch uses simplified characters, hides the web-dictionary button and sets the
		// title; the other branch uses traditional characters and leaves the title as it is.
		if (GameData.UserLanguage == "CN") {
			TitleName.text = "单词图书馆";
			BookName1.text = "最近加入";
			BookName2.text = "最近错误";
			BookName3.text = "单词本1";
			BookName4.text = "单词本2";
			BookName5.text = "单词本3";
			BookName6.text="单词本4";
			GotoWordWebBtn.SetActive (false);
		} else {
			BookName1.text = "最近加入";
			BookName2.text = "最近錯誤";
			BookName3.text = "單字本1";
			BookName4.text = "單字本2";
			BookName5.text = "單字本3";
			BookName6.text="單字本4";
		}
	}

	void UIInitialize () {
		// Picks the scrollbar x position from height divided by width; 1920 by 1080 gives about
		// 1.78, which is above 1.7, so x is 318.
		float ratio = (float)Screen.height / (float)Screen.width;
		if (ratio > 1.7f)
		{
			ScrollbarTransform.localPosition = new Vector3 (318, 500, 0);
		}
		else if (ratio > 1.55f)
		{
			ScrollbarTransform.localPosition = new Vector3 (354, 500, 0);
		}
		else if (ratio > 1.4f)
		{
			ScrollbarTransform.localPosition = new Vector3 (377, 500, 0);
		}
		else
		{
			ScrollbarTransform.localPosition = new Vector3 (380, 500, 0);
		}
	}
	#endregion

	#region NewWordSystem
	void CreationCustomWordListNew () {
		print ("●建立單字物件列表......");
		// Always builds exactly 40 slots, the page size every other loop assumes; slot i sits at y
		// = -190 - 200 * i, so slot 39 is at -7990.
		for (int i = 0; i < 40; i++) {
			//Instantiate(original:原件)->於此原件基礎創造物件
			GameObject obj = Instantiate (WordObj_Prefab); 
			//設定obj的父母
			obj.transform.parent = WordLibContent.transform; 
			obj.transform.localPosition = new Vector2 (18, -190 - WordObj_High * i);
			//取得obj身上的UI_CustomWord
			UI_CustomWord wordItem = obj.GetComponent<UI_CustomWord> ();
			//將obj身上的UI_CustomWord中的function給WordObjs[i]
			wordItem.OnDelEvent += OnDelObj;
			// Slot events come back to this class, which makes that slot the current one for the
			// word menu or plays its voice.
			wordItem.OnPlayVoiceEvent += OnPlayVoice;
			//將obj加到WordObjs裡面
			WordObjs.Add (wordItem);
			//把WordObjs[i].wordNum.text設成前面i的數字
			WordObjs [i].wordNum.text = "" + (i + 1);
		}
		// Set so openBookUIControl builds the slots only once per scene.
		ifWordItemsExist = true;
		print ("●完成單字物件列表......");
	}
	void ClearWordContent () {
		for (int i = 0; i < 40; i++) {
			// An empty word text is the marker HideOrShowWordObj uses to hide a slot, so clearing
			// must run before a page is reloaded.
			WordObjs [i].CustomWord.text = "";
		}
	}
	void LoadWordContent () {
		// Both branches read from the end of the list backward: slot i on page PAGE takes index
		// WordCount - 1 - (PAGE - 1) * 40 - i, and the loop stops once that index would drop below
		// 0. With 50 words, page 2 fills slots 0 to 9 from indexes 9 down to 0.
		if (IfSorted) {
			for (int i = 0; i+1+(PAGE-1)*40 <= WordCount && i < 40; i++) {
				WordObjs [i].CustomWord.text = SortedList [WordCount-(1+(PAGE-1)*40)-i].SortedEng;
				WordObjs [i].Description.text = SortedList [WordCount-(1+(PAGE-1)*40)-i].SortedDes;
			}
		} else {
			// The unsorted branch lets the slot pull its own entry from the chosen book, so the
			// last entry in the book is shown first.
			for (int i = 0; i+1+(PAGE-1)*40 <= WordCount && i < 40; i++) {
				//將WordObjs[i]物件加上設定內容
				WordObjs [i].DataLoad (WordCount-(1+(PAGE-1)*40)-i, CurBookNum);
			}
		}

	}

	public void SortWithTime () {
		// Only acts when the list is sorted; reopening the book reloads it in stored order and
		// resets the page.
		if (MyProcess == Process.Standby && IfSorted) {
			IfSorted = false;
			SortBtnABC.color = ColorActiveOFF;
			SortBtnTime.color = ColorActiveON;
			OpenBook (CurBookNum);
		}
	}

	public void SortWithABC () {
		if (MyProcess == Process.Standby && IfSorted == false) {
			MyProcess = Process.wait;
			print (WordCount);
			SortedList.Clear ();
			// Copies the current book's English and description pairs; WordCount must already
			// match that book's list size, as set by SetCurBookWordNumber.
			for (int i = 0; i < WordCount; i++) {
				TempSortWord word = new TempSortWord();
				switch (CurBookNum) {
				case 1:
					word.SortedEng=CustomWordData.CustomWord.EnglishList [i];
					word.SortedDes = CustomWordData.CustomWord.DescriptionList [i];
					break;
				case 2:
					word.SortedEng=WrongWordData.WrongWord.EnglishList [i];
					word.SortedDes = WrongWordData.WrongWord.DescriptionList [i];
					break;
				case 3:
					word.SortedEng=UserWordData1.UserWord1.EnglishList [i];
					word.SortedDes = UserWordData1.UserWord1.DescriptionList [i];
					break;
				case 4:
					word.SortedEng=UserWordData2.UserWord2.EnglishList [i];
					word.SortedDes = UserWordData2.UserWord2.DescriptionList [i];
					break;
				case 5:
					word.SortedEng=UserWordData3.UserWord3.EnglishList [i];
					word.SortedDes = UserWordData3.UserWord3.DescriptionList [i];
					break;
				case 6:
					word.SortedEng=UserWordData4.UserWord4.EnglishList [i];
					word.SortedDes = UserWordData4.UserWord4.DescriptionList [i];
					break;
				}
				SortedList.Add (word);
			}
			print (SortedList.Count);
			// Sorts descending because LoadWordContent reads from the end, so page 1 slot 0 shows
			// the alphabetically first word.
			SortedList.Sort(delegate (TempSortWord x, TempSortWord y)
				{return -x.SortedEng.CompareTo(y.SortedEng);});
			IfSorted = true;
			SortBtnABC.color = ColorActiveON;
			SortBtnTime.color = ColorActiveOFF;


			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/SE_Flip"));

			PAGE = 1;
			// After a delete the scroll position is kept once and the flag is cleared; otherwise
			// the view jumps to the top.
			if (ifTapDelete) {
				ifTapDelete = false;
			} else {
				Scroll.value = 1;
			}
			ClearWordContent ();
			LoadWordContent ();
			WordObjSetNumber ();
			PageButtonLightControl ();
			HideOrShowWordObj ();
			MyProcess = Process.Standby;
		}
	}

	void HideOrShowWordObj () {
		hideCount = 0;
		// Every slot with empty text is hidden, and the content height is set to 200 per visible
		// slot plus 300, so 12 visible slots give 2700.
		for (int i = 0; i < 40; i++) {
			if (WordObjs [i].CustomWord.text == "") {
				WordObjs [i].gameObject.SetActive (false);
				hideCount++;
			} else {
				WordObjs [i].gameObject.SetActive (true);
			}
		}
		WordLibContent.sizeDelta = new Vector2 (WordLibContent.sizeDelta.x, WordObj_High * (40 - hideCount) + 300);
	}

	void OnDelObj (UI_CustomWord CustomObj) {
		// The lock is released before ShowWordFucView, because that method runs only in Standby.
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot (SE_Delete);
			CurrentWordObj = CustomObj;
			print (CurrentWordObj.CustomWord.text);
			MyProcess = Process.Standby;
			ShowWordFucView ();
		}

	}

	void OnPlayVoice (UI_CustomWord CustomObj) {
		if (MyProcess == Process.Standby) {
			// The clip is looked up by the slot's word text; when no clip is found nothing plays.
			AudioClip c = (AudioClip)Resources.Load ("Sound/Voice/" + CustomObj.CustomWord.text);
			if (c != null) {
				Voice_AudioPlayer.PlayOneShot (c);
			}
		}
	}

	public void OnShowDetailONWeb () {
		if (MyProcess==Process.Standby) {
			// Uses the slot last chosen through OnDelObj, so a word must have been picked first.
			print ("WORD="+CurrentWordObj.CustomWord.text);
			string url = "https://tw.dictionary.yahoo.com/dictionary?p="+CurrentWordObj.CustomWord.text;
			Application.OpenURL(url);
		}
	}
	#endregion

	#region BookSystem
	void SetAllBookWordNum () {
		// Each label shows the book's word count over the shared capacity, for example 12/70.
		bookWordNumA.text = CustomWordData.CustomWord.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumB.text = WrongWordData.WrongWord.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumC.text = UserWordData1.UserWord1.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumD.text = UserWordData2.UserWord2.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumE.text = UserWordData3.UserWord3.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumF.text = UserWordData4.UserWord4.EnglishList.Count + "/" + GameData.WordMaxCount;
	}

	void openBookUIControl (){
			// Builds the 40 slots on first use so the scene does not create them until a book is
			// opened.
			if (!ifWordItemsExist) {
				CreationCustomWordListNew ();
			}
			scrollView.SetActive (true);
			bookView.SetActive (false);
			inBookButtonView.SetActive (true);
			TopUI.SetActive (false);
			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
	}

	public void OpenBook (int BookNum) {
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			// Opening a book always starts on page 1 at the top of the list in stored order.
			PAGE = 1;
			Scroll.value = 1;
			scrollView.SetActive (true);
			CurBookNum = BookNum;
			openBookUIControl ();
			PageButtonLightControl ();
			// SetCurBookWordNumber must run before LoadWordContent, since the load loop is bounded
			// by WordCount.
			WordObjSetNumber ();
			ClearWordContent ();
			SetCurBookWordNumber ();
			LoadWordContent ();
			HideOrShowWordObj ();
			// Page buttons show whenever the capacity is above 40, as bought slots can pass one page.
			if (GameData.WordMaxCount > 40) {
				PageBtnObj.SetActive (true);
				CheckIfPageBtnActive ();
			}
			MyProcess = Process.Standby;
			// Started last, so the wait it sets holds until its message is over.
			if (WordCount == 0) {
				StartCoroutine ("NoWordMessage");
			}
		}
	}

	IEnumerator NoWordMessage () {
		// Holds the lock for one second while the empty-book message shows, then releases it so
		// closeBook, which needs Standby, can return to the covers.
		MyProcess = Process.wait;
		if (GameData.UserLanguage == "CN") {
			messageBox.ShowBox_AutoClose ("无任何单词，可于关卡结算加入。");
		} else {
			messageBox.ShowBox_AutoClose ("無任何單字，可於關卡結算加入。");
		}
		yield return new WaitForSeconds (1f);
		MyProcess = Process.Standby;
		closeBook ();
	}

	public void closeBook () {
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			// Closing also drops alphabetical mode, so the next book opens in stored order with
			// the time button highlighted.
			Scroll.value = 1;
			scrollView.SetActive (false);
			bookView.SetActive (true);
			inBookButtonView.SetActive (false);
			PageBtnObj.SetActive (false);
			TopUI.SetActive (true);
			SetAllBookWordNum ();
			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/SE_Back"));
			IfSorted = false;
			SortBtnABC.color = ColorActiveOFF;
			SortBtnTime.color = ColorActiveON;
			MyProcess = Process.Standby;

		}
	}

	void SetCurBookWordNumber () {
		// Keeps WordCount in step with the open book; a number outside 1 to 6 leaves both
		// WordCount and the book name as they were.
		switch (CurBookNum) {
		case 1:
			WordCount = CustomWordData.CustomWord.EnglishList.Count;
			InBookName.text = BookName1.text;
			break;
		case 2:
			WordCount = WrongWordData.WrongWord.EnglishList.Count;
			InBookName.text = BookName2.text;
			break;
		case 3:
			WordCount = UserWordData1.UserWord1.EnglishList.Count;
			InBookName.text = BookName3.text;
			break;
		case 4:
			WordCount = UserWordData2.UserWord2.EnglishList.Count;
			InBookName.text = BookName4.text;
			break;
		case 5:
			WordCount = UserWordData3.UserWord3.EnglishList.Count;
			InBookName.text = BookName5.text;
			break;
		case 6:
			WordCount = UserWordData4.UserWord4.EnglishList.Count;
			InBookName.text = BookName6.text;
			break;

		}
		WordCountText.text = "" + WordCount + "/" + GameData.WordMaxCount;
	}
	private void CheckIfPageBtnActive () {	
		//當總單字數量小於某值時，會提前把Btn組件關掉
		if (WordCount <= 160) {
			Page5Btn.interactable = false;
			Page5Btn.image.color = ColorActiveOFF;
			BtnText5.color = ColorActiveOFF;
		} else {
			Page5Btn.interactable = true;
			Page5Btn.image.color = ColorActiveON;
			BtnText5.color = ColorActiveON;
		}
		if (WordCount <= 120) {
			Page4Btn.interactable = false;
			Page4Btn.image.color = ColorActiveOFF;
			BtnText4.color = ColorActiveOFF;
		} else {
			Page4Btn.interactable = true;
			Page4Btn.image.color = ColorActiveON;
			BtnText4.color = ColorActiveON;
		}
		if (WordCount <= 80) {
			Page3Btn.interactable = false;
			Page3Btn.image.color = ColorActiveOFF;
			BtnText3.color = ColorActiveOFF;
		} else {
			Page3Btn.interactable = true;
			Page3Btn.image.color = ColorActiveON;
			BtnText3.color = ColorActiveON;
		}
		if (WordCount <= 40) {
			Page2Btn.interactable = false;
			Page2Btn.image.color = ColorActiveOFF;
			BtnText2.color = ColorActiveOFF;
		} else {
			Page2Btn.interactable = true;
			Page2Btn.image.color = ColorActiveON;
			BtnText2.color = ColorActiveON;
		}
	}

	/// <summary>
	/// 游戲顯示單字列表的方式是以每40個單字為一個頁面
	/// 此方法用來切換目前的單字列表頁面
	/// </summary>
	/// <param name="PageNum">Page number.</param> 輸入你想要顯示的Page編號
	public void TabPageButton (int PageNum) {
		// Does not take the lock itself but leaves Standby set on exit, which is why the move and
		// delete handlers can call it after releasing their own lock.
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/E022"));
			PAGE = PageNum;
			if (ifTapDelete) {
				ifTapDelete = false;
			} else {
				Scroll.value = 1;
			}
			ClearWordContent ();
			LoadWordContent ();
			WordObjSetNumber ();
			PageButtonLightControl ();
			HideOrShowWordObj ();
			MyProcess = Process.Standby;
		}
	}

	void WordObjSetNumber () {
		for (int i = 0; i < 40; i++) {
			// Shows the number across the whole book, so slot 0 on page 3 reads 81; delete and
			// move in sorted mode parse this number back.
			WordObjs [i].wordNum.text = "" + (i + ((PAGE-1) * 40)+1);
		}

	}

	void PageButtonLightControl () {
		// Slides the single highlight marker over the button for the current page; pages outside 1
		// to 5 leave it where it is.
		switch (PAGE) {
		case 1:
			ON.localPosition = new Vector2 (-257, 2);
			break;
		case 2:
			ON.localPosition = new Vector2 (-129, 2);
			break;
		case 3:
			ON.localPosition = new Vector2 (0, 2);
			break;
		case 4:
			ON.localPosition = new Vector2 (129, 2);
			break;
		case 5:
			ON.localPosition = new Vector2 (257, 2);
			break;
		}
	}
	#endregion

	#region Scene_System
	private IEnumerator InScene () {
		// Input stays blocked in Ready until the 0.2 second fade-in ends and Standby is set.
		UIInitialize ();
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom (1,0.2f);
		yield return new WaitForSeconds (0.2f);
		MyProcess = Process.Standby;
	}

	IEnumerator ExitSceneToGame () {
		MyProcess = Process.wait;
		iTween.CameraFadeTo(1,0.2f);
		iTween.AudioTo (BG_AudioPlayer.gameObject, 0, 1, 0.2f);
		yield return new WaitForSeconds (0.2f);
		// Sets Chapter to 7 before switching to the loading scene.
		GameData.Chapter = 7;
		SceneManager.LoadScene ("Scene_Loading");
	}

	public void OnBackBtn () {
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/SE_Back"));
			StartCoroutine (ExitSceneToBack ());
		}
	}

	private IEnumerator ExitSceneToBack () {
		MyProcess = Process.wait;
		// Sets GameMode to 1 before returning to the menu scene.
		GameData.GameMode = 1;
		iTween.CameraFadeTo(1,0.2f);
		iTween.AudioTo (BG_AudioPlayer.gameObject, 0, 1, 0.2f);
		yield return new WaitForSeconds (0.2f);
		SceneManager.LoadScene ("Scene_Menu");
	}

	private IEnumerator ResetThisScene () {
		// Waits 0.8 seconds, then reloads this scene.
		yield return new WaitForSeconds (0.8f);
		SceneManager.LoadScene ("Scene_CustomWord");
	}

	/// <summary>
	/// 顯示選擇遊戲模式的方法
	/// 按下go game の後呼叫
	/// </summary>
	public void ShowSelectMode () {
		if (MyProcess == Process.Standby) {
			// A quiz needs at least 10 words in the open book; otherwise only a short message
			// appears.
			if (WordCount >= 10) {
				SE_AudioPlayer.PlayOneShot (SE_GO);
				SelectModeView.SetActive (true);
			} else {
				SE_AudioPlayer.PlayOneShot (SE_OK);
				if (GameData.UserLanguage == "CN") {
					messageBox.ShowBox_AutoClose ("开始测验需10个以上单字！");
				} else {
					messageBox.ShowBox_AutoClose ("開始測驗需10個以上單字！");
				}
			}
		}
	}

	public void CloseSelectMode () {
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot (SE_CloseWindows);
			SelectModeView.SetActive (false);
			MyProcess = Process.Standby;
		}
	}

	public void tapGameMode1 () {
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (SE_Start);
			// Each quiz button sets GameData.GameMode (1, 2 or 4), points the arrow at its option
			// and shows the mode name before fading out to the game.
			GameData.GameMode = 1;
			ModeArrow.transform.localPosition = new Vector2 (-180f,58f);
			if (GameData.UserLanguage == "CN") {
				ModeName.text = "问答玩法";
			} else {
				ModeName.text = "問答玩法";
			}
			StartCoroutine (ExitSceneToGame ());
		}
	}

	public void tapGameMode2 () {
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (SE_Start);
			GameData.GameMode = 2;
			ModeArrow.transform.localPosition = new Vector2 (0f,58f);
			if (GameData.UserLanguage == "CN") {
				ModeName.text = "拼词玩法";
			} else {
				ModeName.text = "拼字玩法";
			}
			StartCoroutine (ExitSceneToGame ());
		}
	}

	public void tapGameMode3 () {
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (SE_Start);
			GameData.GameMode = 4;
			ModeArrow.transform.localPosition = new Vector2 (-180f,58f);
			ModeArrow.transform.localPosition = new Vector2 (180f,58f);
			if (GameData.UserLanguage == "CN") {
				ModeName.text = "听力玩法";
			} else {
				ModeName.text = "聽力玩法";
			}
			StartCoroutine (ExitSceneToGame ());
		}
	}
	#endregion

	private void CheckHowManyBookBuy () {
		print ("HowManyBookBuy="+PlayerPrefs.GetInt ("HowManyBookBuy", 0));
		// The number of books bought decides how many user-book buttons are shown and enabled and
		// where the buy button moves; at 4 the buy button is hidden, and values outside 1 to 4 get
		// the same layout as 0.
		switch (PlayerPrefs.GetInt ("HowManyBookBuy", 0)) {//幾本單字本買了
		case 0:
		default:
			BuyBookBtn.GetComponent<RectTransform> ().localPosition = new Vector2 (-20, 100);
			break;
		case 1:
			UserBook1Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook1Btn.GetComponent<Button> ().interactable = true;
			BuyBookBtn.GetComponent<RectTransform> ().localPosition = new Vector2 (270, 100);
			UserBook2Btn.SetActive (true);
			break;
		case 2:
			UserBook1Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook1Btn.GetComponent<Button> ().interactable = true;
			UserBook2Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook2Btn.GetComponent<Button> ().interactable = true;
			BuyBookBtn.GetComponent<RectTransform> ().localPosition = new Vector2 (-20, -200);
			UserBook2Btn.SetActive (true);
			UserBook3Btn.SetActive (true);
			break;
		case 3:
			UserBook1Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook1Btn.GetComponent<Button> ().interactable = true;
			UserBook2Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook2Btn.GetComponent<Button> ().interactable = true;
			UserBook3Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook3Btn.GetComponent<Button> ().interactable = true;
			BuyBookBtn.GetComponent<RectTransform> ().localPosition = new Vector2 (270, -200);
			UserBook2Btn.SetActive (true);
			UserBook3Btn.SetActive (true);
			UserBook4Btn.SetActive (true);
			break;
		case 4:
			UserBook1Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook1Btn.GetComponent<Button> ().interactable = true;
			UserBook2Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook2Btn.GetComponent<Button> ().interactable = true;
			UserBook3Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook3Btn.GetComponent<Button> ().interactable = true;
			UserBook4Btn.GetComponent<Image> ().color = ColorActiveON;
			UserBook4Btn.GetComponent<Button> ().interactable = true;
			UserBook2Btn.SetActive (true);
			UserBook3Btn.SetActive (true);
			UserBook4Btn.SetActive (true);
			BuyBookBtn.SetActive (false);
			break;
		}
	}

	public void TapBuyBookBtn () {
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/SE_Select"));
			// The price rises with each book already bought: 10000, 15000, 20000, then 30000.
			switch (PlayerPrefs.GetInt ("HowManyBookBuy", 0)) {//之前買了幾本單字本
			case 0:
				BookPrice = 10000;
				break;
			case 1:
				BookPrice = 15000;
				break;
			case 2:
				BookPrice = 20000;
				break;
			case 3:
				BookPrice = 30000;
				break;
			}
			if (GameData.UserLanguage == "CN") {
				// The dialog stays open until TapYES or TapNO closes the yes/no view.
				messageBox.ShowBox_NotClose ("使用" + BookPrice + "猫金币\n解锁此单词本？");
			} else {
				messageBox.ShowBox_NotClose ("使用" + BookPrice + "貓金幣\n解鎖此單字本？");
			}
			YesNoView.SetActive (true);
			Money.text = "" + PlayerPrefs.GetInt ("Money", 0);
			MyProcess = Process.Standby;
		}
	}

	public void TapYES () {
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			// Uses the BookPrice set by the last TapBuyBookBtn; the count and the balance are
			// saved together before the book buttons are refreshed.
			if (PlayerPrefs.GetInt ("Money") >= BookPrice) {
				SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/spend_coin"));
				PlayerPrefs.SetInt ("HowManyBookBuy", PlayerPrefs.GetInt ("HowManyBookBuy", 0) + 1);
				PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") - BookPrice);
				PlayerPrefs.Save ();
				Money.text = "" + PlayerPrefs.GetInt ("Money", 0);
				if (GameData.UserLanguage == "CN") {
					messageBox.ShowBox_AutoClose ("购买单词本成功！");
				} else {
					messageBox.ShowBox_AutoClose ("購買單字本成功！");
				}
				CheckHowManyBookBuy ();
			} else {
				SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/E022"));
				if (GameData.UserLanguage == "CN") {
					messageBox.ShowBox_AutoClose ("猫金币不足！");
				} else {
					messageBox.ShowBox_AutoClose ("貓金幣不足！");
				}
			}
			MyProcess = Process.Standby;
			YesNoView.SetActive (false);
		}
	}

	public void TapNO () {
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/SE_RankSwitch"));
			// Cancels without changing PlayerPrefs.
			messageBox.CloseBox ();
			YesNoView.SetActive (false);
		}
	}

	void ShowWordFucView () {
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			// Enables one move button per bought book, so with 2 bought only buttons 1 and 2 are
			// turned on.
			switch (PlayerPrefs.GetInt ("HowManyBookBuy", 0)) {
			case 1:
				MoveToBookBtn1.image.color = ColorActiveON;
				MoveToBookBtn1.interactable = true;
				break;
			case 2:
				MoveToBookBtn1.image.color = ColorActiveON;
				MoveToBookBtn1.interactable = true;
				MoveToBookBtn2.image.color = ColorActiveON;
				MoveToBookBtn2.interactable = true;
				break;
			case 3:
				MoveToBookBtn1.image.color = ColorActiveON;
				MoveToBookBtn1.interactable = true;
				MoveToBookBtn2.image.color = ColorActiveON;
				MoveToBookBtn2.interactable = true;
				MoveToBookBtn3.image.color = ColorActiveON;
				MoveToBookBtn3.interactable = true;
				break;
			case 4:
				MoveToBookBtn1.image.color = ColorActiveON;
				MoveToBookBtn1.interactable = true;
				MoveToBookBtn2.image.color = ColorActiveON;
				MoveToBookBtn2.interactable = true;
				MoveToBookBtn3.image.color = ColorActiveON;
				MoveToBookBtn3.interactable = true;
				MoveToBookBtn4.image.color = ColorActiveON;
				MoveToBookBtn4.interactable = true;
				break;
			}
			WordFunctionView.SetActive (true);
			MyProcess = Process.Standby;
		}
	}

	public void CloseWordFucView () {
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/SE_Back"));
			WordFunctionView.SetActive (false);
			MyProcess = Process.Standby;
		}
	}

	public void MoveToUserBook (int ToWhichBook) {//ToWhichBook=要去哪一本單字本
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			//取得目前書的單字
			switch (CurBookNum) {
			case 1:
				int j = CustomWordData.CustomWord.EnglishList.IndexOf (CurrentWordObj.CustomWord.text);
				English = CustomWordData.CustomWord.EnglishList [j];
				Chinese = CustomWordData.CustomWord.ChineseList [j];
				Description = CustomWordData.CustomWord.DescriptionList [j];
				break;
			case 2:
				j = WrongWordData.WrongWord.EnglishList.IndexOf (CurrentWordObj.CustomWord.text);
				English = WrongWordData.WrongWord.EnglishList [j];
				Chinese = WrongWordData.WrongWord.ChineseList [j];
				Description = WrongWordData.WrongWord.DescriptionList [j];
				break;
			case 3:
				j = UserWordData1.UserWord1.EnglishList.IndexOf (CurrentWordObj.CustomWord.text);
				English = UserWordData1.UserWord1.EnglishList [j];
				Chinese = UserWordData1.UserWord1.ChineseList [j];
				Description = UserWordData1.UserWord1.DescriptionList [j];
				break;
			case 4:
				j = UserWordData2.UserWord2.EnglishList.IndexOf (CurrentWordObj.CustomWord.text);
				English = UserWordData2.UserWord2.EnglishList [j];
				Chinese = UserWordData2.UserWord2.ChineseList [j];
				Description = UserWordData2.UserWord2.DescriptionList [j];
				break;
			case 5:
				j = UserWordData3.UserWord3.EnglishList.IndexOf (CurrentWordObj.CustomWord.text);
				English = UserWordData3.UserWord3.EnglishList [j];
				Chinese = UserWordData3.UserWord3.ChineseList [j];
				Description = UserWordData3.UserWord3.DescriptionList [j];
				break;
			case 6:
				j = UserWordData4.UserWord4.EnglishList.IndexOf (CurrentWordObj.CustomWord.text);
				English = UserWordData4.UserWord4.EnglishList [j];
				Chinese = UserWordData4.UserWord4.ChineseList [j];
				Description = UserWordData4.UserWord4.DescriptionList [j];
				break;
			}

			print ("取得為"+"" + English + " = " + Chinese + " , " + Description);
			//目標書本加入單字
			int OtherBookSaveResult=0;
			// Targets 1 to 4 map to UserWordData1 to UserWordData4; the target book is saved
			// whatever the result code.
			switch (ToWhichBook) {
			case 1:
				OtherBookSaveResult = UserWordData1.AddUserWordData1 (English, Chinese, Description);
				print (OtherBookSaveResult);
				UserWordData1.SaveData ();
				break;
			case 2:
				OtherBookSaveResult = UserWordData2.AddUserWordData2 (English, Chinese, Description);
				UserWordData2.SaveData ();
				break;
			case 3:
				OtherBookSaveResult = UserWordData3.AddUserWordData3 (English, Chinese, Description);
				UserWordData3.SaveData ();
				break;
			case 4:
				OtherBookSaveResult = UserWordData4.AddUserWordData4 (English, Chinese, Description);
				UserWordData4.SaveData ();
				break;
			}

			// Result 1 means the word was added, so it is removed from the source book; 0 and -1
			// leave the source as it is. Any other ToWhichBook keeps the initial 0 and shows the
			// already-exists message.
			switch (OtherBookSaveResult) {
			case 1:
				//刪除目前書本的單字
				switch (CurBookNum) {
				case 1:
					CustomWordData.DelCustomWord (CurrentWordObj.CustomWord.text);
					CustomWordData.SaveData ();
					break;
				case 2:
					WrongWordData.DelWrongWord (CurrentWordObj.CustomWord.text);
					WrongWordData.SaveData ();
					break;
				case 3:
					UserWordData1.DelUserWord1 (CurrentWordObj.CustomWord.text);
					UserWordData1.SaveData ();
					break;
				case 4:
					UserWordData2.DelUserWord2 (CurrentWordObj.CustomWord.text);
					UserWordData2.SaveData ();
					break;
				case 5:
					UserWordData3.DelUserWord3 (CurrentWordObj.CustomWord.text);
					UserWordData3.SaveData ();
					break;
				case 6:
					UserWordData4.DelUserWord4 (CurrentWordObj.CustomWord.text);
					UserWordData4.SaveData ();
					break;
				}
				print ("刪除第" + CurBookNum + "本書的單字：" + CurrentWordObj.CustomWord.text);
				// In sorted mode the slot's shown number n maps to SortedList index Count - n,
				// because LoadWordContent reads from the end; with 50 words, page 2 slot 0 shows
				// 41 and removes index 9.
				if (IfSorted) {
					int DelWordIndex = int.Parse (CurrentWordObj.wordNum.text);
					print ("這是在ABC排序中刪除的字，號碼為" + DelWordIndex);
					print (SortedList [SortedList.Count-DelWordIndex].SortedEng + SortedList [SortedList.Count-DelWordIndex].SortedDes);
					SortedList.RemoveAt (SortedList.Count-DelWordIndex);
				}
				// WordCount is refreshed only after the removal above, which depends on
				// SortedList.Count still matching the old total.
				SetCurBookWordNumber ();
				CheckIfPageBtnActive ();
				// Keeps the scroll position for the page redraw that TabPageButton does next.
				ifTapDelete = true;
				WordMessageResult = 2;
				break;
			case 0://代表目標單字本已存在此單字
				WordMessageResult = 3;
				break;
			case -1://代表已滿
				WordMessageResult = 4;
				break;
			}
			StartCoroutine (ShowWordFucMessage ());
			// The lock is released before the redraw and the menu close, as both only run in
			// Standby.
			MyProcess = Process.Standby;
			TabPageButton (PAGE);
			CloseWordFucView ();

		}
	}

	public void NewDeleteWord () {
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			//刪除目前書本的單字
			switch (CurBookNum) {
			case 1:
				CustomWordData.DelCustomWord (CurrentWordObj.CustomWord.text);
				CustomWordData.SaveData ();
				break;
			case 2:
				WrongWordData.DelWrongWord (CurrentWordObj.CustomWord.text);
				WrongWordData.SaveData ();
				break;
			case 3:
				UserWordData1.DelUserWord1 (CurrentWordObj.CustomWord.text);
				UserWordData1.SaveData ();
				break;
			case 4:
				UserWordData2.DelUserWord2 (CurrentWordObj.CustomWord.text);
				UserWordData2.SaveData ();
				break;
			case 5:
				UserWordData3.DelUserWord3 (CurrentWordObj.CustomWord.text);
				UserWordData3.SaveData ();
				break;
			case 6:
				UserWordData4.DelUserWord4 (CurrentWordObj.CustomWord.text);
				UserWordData4.SaveData ();
				break;
			}
			print ("刪除第" + CurBookNum + "本書的單字：" + CurrentWordObj.CustomWord.text);
			// The same index rule as in MoveToUserBook keeps SortedList in step with the stored
			// book.
			if (IfSorted) {
				int DelWordIndex = int.Parse (CurrentWordObj.wordNum.text);
				print ("這是在ABC排序中刪除的字，號碼為" + DelWordIndex);
				print (SortedList [SortedList.Count-DelWordIndex].SortedEng + SortedList [SortedList.Count-DelWordIndex].SortedDes);
				SortedList.RemoveAt (SortedList.Count-DelWordIndex);
			}
			SetCurBookWordNumber ();
			CheckIfPageBtnActive ();
			ifTapDelete = true;
			WordMessageResult = 1;
			StartCoroutine (ShowWordFucMessage ());
			MyProcess = Process.Standby;
			TabPageButton (PAGE);
			CloseWordFucView ();

		}
	}


	IEnumerator ShowWordFucMessage () {//移動單字的訊息
		// Codes 1 to 4 come from NewDeleteWord and MoveToUserBook; the message shows for 0.8
		// seconds and does not take the lock.
		switch (WordMessageResult) {
		case 1:
			if (GameData.UserLanguage == "CN") {
				WordFunMessage.text = "删除单词成功 !";
			} else {
				WordFunMessage.text = "刪除單字成功 !";
			}
			break;
		case 2:
			if (GameData.UserLanguage == "CN") {
				WordFunMessage.text = "移动单词成功 !";
			} else {
				WordFunMessage.text = "移動單字成功 !";
			}
			break;
		case 3:
			if (GameData.UserLanguage == "CN") {
				WordFunMessage.text = "此单词本已存在此单词 !";
			} else {
				WordFunMessage.text = "此單字本已存在此單字 !";
			}
			break;
		case 4:
			if (GameData.UserLanguage == "CN") {
				WordFunMessage.text = "单词本空间已满 !";
			} else {
				WordFunMessage.text = "單字本空間已滿 !";
			}
			break;
		default:
			WordFunMessage.text = "Operation successful !";
			break;
		}
		WordFunMessageView.SetActive (true);

		yield return new WaitForSeconds (0.8f);
		WordFunMessageView.SetActive (false);
	}


	public void goToScene_Store () {
		if (MyProcess == Process.Standby) {
			SE_AudioPlayer.PlayOneShot (Resources.Load<AudioClip>("Sound/SE/SE_Jump"));
			StartCoroutine (ToStore ());
		}
	}

	IEnumerator ToStore () {
		MyProcess = Process.wait;
		iTween.CameraFadeTo(1,0.3f);
		yield return new WaitForSeconds (0.3f);
		// These two flags are set before the store scene loads.
		GameData.ifBackFromMapGame = false;
		GameData.ifWordSceneToStore = true;
		SceneManager.LoadScene ("Scene_Store");
	}

	/// <summary>
	/// One entry of SortedList: a word's English text and description, copied when alphabetical
	/// sorting runs.
	/// </summary>
	public class TempSortWord {
		public string SortedEng;
		public string SortedDes;
	}
}
