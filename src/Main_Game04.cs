/*
 * Runs a ten-question vocabulary quiz round: each question shows an English word, plays its voice
 * clip and offers four Chinese choices, with the correct one in a random slot. Start uses GameData
 * to pick the background, word list, music and volumes, then InScene plays the countdown and opens
 * the first question. While MyProcess is Question, Update drains NowTime. A tap or a timeout goes
 * through AnswerCheck, which enters the wait state, records the result in AnsResultData and starts
 * AnswerResultShow. After the outcome animation, QuestionResetShow loads the next question, or
 * after the tenth QuestionToResult closes the curtains and shows the result page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Main_Game04 : MonoBehaviour
{
    /// <summary>
    /// Question is the only state in which the timer runs and taps or replays are accepted; wait
    /// covers every animation between questions, and Ready is the enum's zero value.
    /// </summary>
    public enum Process
    {
        Ready,
        Question,
        wait
    }
    public Process MyProcess;
    public bool m_isTestMode;
    /// <summary>
    /// Counts questions already set up; QuestionSet increments it right after filling the texts, so
    /// while a question is on screen it holds that question's 1-based number.
    /// </summary>
    int QuestionProgress;
    /// <summary>
    /// Running index into OtherChineseList, advanced by three per question, so ten questions read
    /// entries 0 to 29.
    /// </summary>
    int WrongDataId;
    /// <summary>
    /// Slot 0 to 3 that holds the correct Chinese text for the current question.
    /// </summary>
    int AnswerId;
    int selectId; //-1 Time Out
    /// <summary>
    /// -1 for a wrong answer or timeout, otherwise the value returned by AnsResultData.AnswerCheck;
    /// values 1 to 3 take the correct branch of AnswerResultShow, any other value takes the wrong
    /// branch.
    /// </summary>
    int AnsResult;

    public Tool_iTween CurtainL;
    public Tool_iTween CurtainR;

    public Camera Camera;
    public GameObject Blackboard;
    public Image Test1111;

    VocabularyData QuestionData = new VocabularyData();
    string Voicestring;
    public Text Question;
    public GameObject Radio;

    public Text QuestionCountText;
    public Button VoiceBtn;

    int NowCatId;
    public GameObject[] Cats;

    /// <summary>
    /// With MaxTime 10, a full question lasts 10 / 1.25 = 8 seconds of real time.
    /// </summary>
    float TimeRate = 1.25f;//答題時間比率
    public Image TimeBar;
    public Sprite[] TimeBarSprite;
    public Text TimeText;
    /// <summary>
    /// Both are in timer units, not seconds; NowTime is reset to MaxTime by QuestionSet.
    /// </summary>
    float MaxTime = 10;
    float NowTime = 10;

    public UINumber ScoreNumber;

    public Button[] AnswerBtn;
    public Text[] AnswerText;
    public Sprite[] AnswerBG;
    /// <summary>
    /// Filled in UIInitialize from the first four AnswerBtn entries; indexed by AnswerId and
    /// selectId.
    /// </summary>
    Tool_iTween[] AnswerObj = new Tool_iTween[4];
    public GameObject AnswerArea;
    public GameObject SelectArea;

    public Tool_iTween CorrectAnswerObj;
    public Text CorrectAnswerText;

    public UINumber AddScoreNumber;

    public Tool_iTween UI_Correct;
    public Tool_iTween UI_Wrong;
    public Image UI_AnsResult;
    public Sprite[] AnsResultSprite;

    public Tool_iTween UIFinish;
    public UI_ResultPage ResultPageObj;

    public AudioClip SE_Curtain;//一開始拉布幕
    public AudioClip SE_Countdown;//開始倒數
    public AudioClip SE_OK;//點擊按鈕
    public AudioClip SE_AnswerShow;//答案出現
    public AudioClip SE_AnswerOut;//答案離開
    public AudioClip SE_AnswerCorrect;//答對
    public AudioClip SE_AnswerWrong;//答錯
    public AudioClip SE_EndGame;//結束遊戲
    public AudioClip SE_NoTime;//快到時間了

    bool isPlayNoTime;//是否已經播放沒時間了
    public AudioClip BG_NormalGame;//一般遊戲BG音樂
    public AudioClip BG_CustomGame;//自訂單字遊戲BG音樂
    public AudioClip BG_MissionGame;//特別遊戲BG音樂

    public GameObject RewardButton;
    public AudioSource SE_AudioPlayer;
    public AudioSource BG_AudioPlayer;
    public AudioSource Voice_AudioPlayer;

    public Text WordReviewTitle;
    public GameObject Count3;
    public GameObject Count2;
    public GameObject Count1;
    public GameObject GameStartShow;
    public Image NewBG;

    // Use this for initialization
    void Start()
    {
        // BGImageSet loads the word lists before QuestionData is handed to the result page and
        // before InScene reads them in QuestionSet.
        BGColorSet();
        BGImageSet();
        AudioPlayerSet();
        MusicSet();
        LanguageSet();
        //記錄答對答錯用的teble
        AnsResultData.ResetData();
        // The result page receives this same VocabularyData instance, not a separate list.
        ResultPageObj.QuestionData = QuestionData;
        UIInitialize();
        StartCoroutine(InScene());
    }
    // Update is called once per frame
    void Update()
    {
        if (MyProcess == Process.Question)
        {
            // At 60 fps, deltaTime is about 0.0167, so roughly 0.021 units are removed per frame.
            NowTime -= Time.deltaTime * TimeRate;
            if (NowTime < 0)
            {
                NowTime = 0;
                // AnswerCheck moves MyProcess to wait, so the timeout fires only once per
                // question.
                AnswerCheck(-1);
            }
            else if (NowTime < 3 && !isPlayNoTime)
            {
                // NowTime < 3 units means about 2.4 real seconds remain; the flag limits the
                // warning sound and the worried cat to one play per question.
                isPlayNoTime = true;
                SE_AudioPlayer.PlayOneShot(SE_NoTime);
                CatActionSet(-2);
            }
            TimeBarSet();
        }
    }
    /// <summary>
    /// 在Home鍵時間暫停！
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        // Only a running question with more than 1 unit left is cut short.
        if (paused && MyProcess == Process.Question && NowTime > 1)
        {
            // One unit left equals 0.8 real seconds after resuming.
            NowTime = 1;
        }

    }
    /// <summary>
    /// UI初始值設定
    /// </summary>
    void UIInitialize()
    {
        // Exactly four slots are assumed here and in QuestionSet.
        for (int i = 0; i < 4; i++)
        {
            AnswerObj[i] = AnswerBtn[i].GetComponent<Tool_iTween>();
        }
        ScoreNumber.SetNumber(0);
    }
    /// <summary>
    /// 遊戲中開場動畫
    /// </summary>
    IEnumerator InScene()
    {
        // Fills the first question while the countdown plays and moves QuestionProgress to 1.
        QuestionSet();
        // CameraFadeAdd creates iTween's fade overlay; CameraFadeFrom then fades it from fully
        // opaque to clear over 0.3 seconds.
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        GameStartShow.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        Count3.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        SE_AudioPlayer.PlayOneShot(SE_Countdown);
        yield return new WaitForSeconds(0.6f);
        Count2.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        SE_AudioPlayer.PlayOneShot(SE_Countdown);
        yield return new WaitForSeconds(0.6f);
        Count1.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        SE_AudioPlayer.PlayOneShot(SE_Countdown);
        yield return new WaitForSeconds(0.5f);
        // The waits in this coroutine add up to 3.8 seconds before answering opens.
        SE_AudioPlayer.PlayOneShot(SE_Curtain);
        yield return new WaitForSeconds(0.1f);
        BG_AudioPlayer.Play();
        yield return new WaitForSeconds(0.2f);
        AnswerArea.transform.parent.gameObject.SetActive(true);
        GameStartShow.SetActive(false);
        iTween.ScaleTo(VoiceBtn.gameObject, new Vector3(1, 1, 1), 0.3f);
        yield return new WaitForSeconds(0.2f);
        PlayVoice();
        yield return new WaitForSeconds(0.2f);
        // The timer starts only here, so the countdown never uses up answer time.
        MyProcess = Process.Question;
    }
    /// <summary>
    /// 重播語音
    /// </summary>
    public void OnPlayVoiceBtn()
    {
        // Replays are ignored while results animate or before the first question opens.
        if (MyProcess == Process.Question)
        {
            PlayVoice();
        }
    }
    /// <summary>
    /// 選擇答案
    /// </summary>
    public void OnAnswerBtn(int Id)
    {
        // The state check drops a second tap, or a tap after a timeout, so a question is scored
        // only once.
        if (MyProcess == Process.Question)
        {
            AnswerCheck(Id);
            // Played after AnswerCheck, which stops the low-time warning on the same source.
            SE_AudioPlayer.PlayOneShot(SE_OK);
        }
    }
    /// <summary>
    /// 答案核對
    /// </summary>
    void AnswerCheck(int InputId)
    {
        // Stop cuts every sound on the shared SE source, not only the warning.
        if (isPlayNoTime)
        {
            isPlayNoTime = false;
            SE_AudioPlayer.Stop();
        }
        //點了答案之後 等待答案狀態
        MyProcess = Process.wait;
        // -1 from a timeout never equals AnswerId (0 to 3), so a timeout always scores as wrong.
        selectId = InputId;
        if (selectId == AnswerId)
        {
            // Receives the remaining NowTime; the returned value decides the rank shown and
            // whether the answer counts as correct.
            AnsResult = AnsResultData.AnswerCheck(NowTime);
        }
        else
        {
            AnsResult = -1;
        }
        //印出分數
        ScoreNumber.NumberTo(0.5f, AnsResultData.score);
        if (AnsResult > 0)
        {
            // QuestionSet already incremented QuestionProgress, so question 1 is stored at index
            // 0.
            AnsResultData.AnsCorrect[QuestionProgress - 1] = true;
            AnsResultData.CorrectCount++;
        }
        else
        {
            AnsResultData.AnsCorrect[QuestionProgress - 1] = false;
        }
        StartCoroutine(AnswerResultShow());
    }
    /// <summary>
    /// 顯示答題結果
    /// </summary>
    IEnumerator AnswerResultShow()
    {
        //設定selectBG
        if (selectId >= 0)
        {
            // Highlights the chosen button and moves it under SelectArea; worldPositionStays false
            // keeps its local position.
            AnswerObj[selectId].GetComponent<Image>().sprite = AnswerBG[1];
            AnswerObj[selectId].transform.SetParent(SelectArea.transform, false);
        }
        //全部歸位
        for (int i = 0; i < AnswerObj.Length; i++)
        {
            AnswerObj[i].MoveTo(new Vector3(0, 0, 0), 0.3f);
        }
        yield return new WaitForSeconds(0.3f);
        //隱藏未選中按鈕
        for (int i = 0; i < AnswerObj.Length; i++)
        {
            // On a timeout selectId is -1, so all four buttons are hidden.
            if (i != selectId)
            {
                AnswerObj[i].gameObject.SetActive(false);
            }
        }
        //設定選中按鈕的移動動畫
        if (AnswerId != selectId && selectId >= 0)
        {
            // The Animator is disabled while the wrong choice is flattened to zero height, then
            // re-enabled with scale reset to 1 so the button is ready for the next question.
            AnswerObj[selectId].GetComponent<Animator>().enabled = false;
            AnswerObj[selectId].ScaleTo(false, new Vector3(1, 0, 1), 0.1f);
            yield return new WaitForSeconds(0.1f);
            AnswerObj[selectId].gameObject.SetActive(false);
            AnswerObj[selectId].GetComponent<Animator>().enabled = true;
            AnswerObj[selectId].transform.localScale = new Vector3(1, 1, 1);
        }
        switch (AnsResult)
        {
            default://答案錯誤
                // The wrong branch shows the correct answer text on CorrectAnswerObj, which later
                // slides away to y 180.
                CorrectAnswerObj.gameObject.SetActive(true);
                UI_Wrong.gameObject.SetActive(true);
                BlackBoardIN();
                CatActionSet(0);//隨機設定貓咪答錯反應
                SE_AudioPlayer.PlayOneShot(SE_AnswerWrong);
                yield return new WaitForSeconds(0.3f);
                PlayVoice();
                yield return new WaitForSeconds(1f);
                SE_AudioPlayer.PlayOneShot(SE_AnswerOut);
                UI_Wrong.ColorTo(new Color(1, 1, 1, 0), 0.3f);
                UI_Wrong.ScaleTo(false, new Vector3(0, 0, 0), 0.3f);
                CorrectAnswerObj.MoveTo(new Vector3(0, 180, 0), 0.3f);
                yield return new WaitForSeconds(0.1f);
                UI_Wrong.gameObject.SetActive(false);
                CorrectAnswerObj.gameObject.SetActive(false);
                break;
            case 1:
            case 2:
            case 3:
                AddScoreNumber.SetNumber("+" + AnsResultData.AnsScore);
                UI_Correct.gameObject.SetActive(true);
                BlackBoardIN();
                CatActionSet(AnsResult);
                SE_AudioPlayer.PlayOneShot(SE_AnswerCorrect);
                yield return new WaitForSeconds(0.1f);
                // AnsResult 1 to 3 selects sprite 0 to 2, so AnsResultSprite needs at least three
                // entries.
                UI_AnsResult.sprite = AnsResultSprite[AnsResult - 1];
                UI_AnsResult.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.3f);
                PlayVoice();
                yield return new WaitForSeconds(0.8f);
                SE_AudioPlayer.PlayOneShot(SE_AnswerOut);
                UI_Correct.ColorTo(new Color(1, 1, 1, 0), 0.3f);
                UI_Correct.ScaleTo(false, new Vector3(0, 0, 0), 0.3f);
                UI_AnsResult.GetComponent<Tool_iTween>().ColorTo(new Color(1, 1, 1, 0), 0.3f);
                // Only the correct branch moves the selected button, which is why selectId is safe
                // to index here.
                AnswerObj[selectId].MoveTo(new Vector3(0, 180, 0), 0.3f);
                yield return new WaitForSeconds(0.1f);
                UI_Correct.gameObject.SetActive(false);
                UI_AnsResult.gameObject.SetActive(false);
                AnswerObj[selectId].gameObject.SetActive(false);
                break;
        }
        //把bg歸位
        if (selectId >= 0)
        {
            // Restores the normal sprite and parent; the hidden buttons are shown again in
            // QuestionResetShow.
            AnswerObj[selectId].GetComponent<Image>().sprite = AnswerBG[0];
            AnswerObj[selectId].transform.SetParent(AnswerArea.transform, false);
        }

        // After the tenth question is answered QuestionProgress is 10, so the round ends.
        if (QuestionProgress < 10)
        {
            StartCoroutine(QuestionResetShow());
        }
        else
        {
            StartCoroutine(QuestionToResult());
            Debug.Log("進入結算流程");
        }
    }
    /// <summary>
    /// 題目設定
    /// </summary>
    void QuestionSet()
    {
        // Shown before the increment, so the third question reads "3 /10".
        QuestionCountText.text = (QuestionProgress + 1).ToString() + " /10";
        Voicestring = QuestionData.EnglishList[QuestionProgress];
        Question.text = QuestionData.EnglishList[QuestionProgress];
        // The integer overload excludes the upper bound, giving 0 to 3.
        AnswerId = UnityEngine.Random.Range(0, 4);
        CorrectAnswerText.text = QuestionData.ChineseList[QuestionProgress];
        AnswerText[AnswerId].text = QuestionData.ChineseList[QuestionProgress];
        // Fills the other three slots in order after the correct one; for AnswerId 2, j becomes 3,
        // 0 and 1.
        for (int i = 1; i < 4; i++)
        {
            int j = AnswerId + i;
            if (j >= 4)
            {
                j -= 4;
            }
            AnswerText[j].text = QuestionData.OtherChineseList[WrongDataId];
            WrongDataId++;
        }
        QuestionProgress++;
        // The time restarts at MaxTime, so the bar starts full.
        NowTime = MaxTime;
        TimeBarSet();
    }
    /// <summary>
    /// 題目重置
    /// </summary>
    IEnumerator QuestionResetShow()
    {
        // Resets the cat to idle and sends the blackboard out before the new texts are written.
        CatActionSet(-1);
        BlackBoardOUT();
        yield return new WaitForSeconds(0.2f);
        QuestionSet();
        yield return new WaitForSeconds(0.2f);
        SE_AudioPlayer.PlayOneShot(SE_AnswerShow);
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < AnswerObj.Length; i++)
        {
            AnswerObj[i].gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(0.3f);
        PlayVoice();
        // Reopens answering about 0.9 seconds after the reset starts.
        MyProcess = Process.Question;
    }
    /// <summary>
    /// 開啟NowCat隱藏其他Cat
    /// </summary>
    void CatActionSet(int ActionMode)
    {
        // Mode -2 shows the warning cat at index 7, -1 the idle cat at 0, 0 a random cat from 1 to
        // 3, and any other value a random cat from 4 to 6; Cats needs at least eight entries.
        if (ActionMode == -2)
        {
            if (NowCatId >= 0)
            {
                Cats[NowCatId].SetActive(false);
                Cats[7].SetActive(true);
                NowCatId = 7;
            }
        }
        else if (ActionMode == -1)
        {
            if (NowCatId >= 0)
            {
                Cats[NowCatId].SetActive(false);
                Cats[0].SetActive(true);
                NowCatId = 0;
            }
        }
        else if (ActionMode == 0)
        {
            int id = Random.Range(1, 4);
            Cats[NowCatId].SetActive(false);
            Cats[id].SetActive(true);
            NowCatId = id;
        }
        else
        {
            int id = Random.Range(4, 7);
            Cats[NowCatId].SetActive(false);
            Cats[id].SetActive(true);
            NowCatId = id;
        }
    }
    /// <summary>
    /// 時間條設定
    /// </summary>
    void TimeBarSet()
    {
        // For example, NowTime 4.0 selects sprite 2, and fillAmount becomes 4 / 10 = 0.4.
        if (NowTime <= 2.5f)
        {
            TimeBar.sprite = TimeBarSprite[3];
        }
        else if (NowTime <= 5)
        {
            TimeBar.sprite = TimeBarSprite[2];
        }
        else if (NowTime <= 7.5f)
        {
            TimeBar.sprite = TimeBarSprite[1];
        }
        else
        {
            TimeBar.sprite = TimeBarSprite[0];
        }
        TimeText.text = NowTime.ToString("0.0");
        TimeBar.fillAmount = NowTime / MaxTime;
    }

    /// <summary>
    /// 語音播放
    /// </summary>
    bool PlayVoice()
    {
        // The clip is looked up by the English word under Sound/Voice; when none exists nothing
        // plays, the radio does not pulse and false is returned.
        AudioClip playAudio = (AudioClip)Resources.Load("Sound/Voice/" + Voicestring);
        if (playAudio != null)
        {
            Voice_AudioPlayer.PlayOneShot(playAudio);
            // Started by name, with the coroutine's method name as the string.
            StartCoroutine("RadioMotion");
            return true;
        }
        return false;
    }
    /// <summary>
    /// 遊戲結束
    /// </summary>
    IEnumerator QuestionToResult()
    {
        // The idle cat is shown and the background music stops before the curtains close.
        CatActionSet(-1);
        yield return new WaitForSeconds(0.1f);
        SE_AudioPlayer.PlayOneShot(SE_EndGame);
        UIFinish.gameObject.SetActive(true);
        BG_AudioPlayer.Stop();
        yield return new WaitForSeconds(0.3f);
        SE_AudioPlayer.PlayOneShot(SE_Curtain);
        // Each curtain moves over 0.5 seconds and scales over 0.7 seconds; the result page appears
        // after 0.4 seconds, before those tweens end.
        CurtainL.MoveTo(CurtainL.MoveSetMode.Form, 0.5f, iTween.EaseType.easeOutBack);
        CurtainR.MoveTo(CurtainR.MoveSetMode.Form, 0.5f, iTween.EaseType.easeOutBack);
        CurtainL.ScaleTo(false, CurtainL.ScaleSetMode.Form, 0.7f, iTween.EaseType.easeOutBack);
        CurtainR.ScaleTo(false, CurtainR.ScaleSetMode.Form, 0.7f, iTween.EaseType.easeOutBack);
        yield return new WaitForSeconds(0.4f);
        ResultPageObj.Show();
    }
    /// <summary>
    /// 設定音量
    /// </summary>
    private void AudioPlayerSet()
    {
        // A missing setting reads as 1 (on); only a stored 0 mutes. Music plays at 0.6, effects
        // and voice at full volume.
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0)
        {
            BG_AudioPlayer.volume = 0;
        }
        else
        {
            BG_AudioPlayer.volume = 0.6f;
        }
        if (PlayerPrefs.GetInt("setting_SE", 1) == 0)
        {
            SE_AudioPlayer.volume = 0;
        }
        else
        {
            SE_AudioPlayer.volume = 1;
        }
        if (PlayerPrefs.GetInt("setting_OS", 1) == 0)
        {
            Voice_AudioPlayer.volume = 0;
        }
        else
        {
            Voice_AudioPlayer.volume = 1;
        }
    }
    /// <summary>
    /// 設定BG顏色
    /// </summary>
    void BGColorSet()
    {
        // Chapters 7 and 8 share one colour; a chapter outside 0 to 9 keeps the camera's current
        // colour.
        switch (GameData.Chapter)
        {
            case 0://5E5A4F
                Camera.backgroundColor = new Color(94.0f / 255.0f, 90.0f / 255.0f, 79.0f / 255.0f, 1);
                break;
            case 1://5C3F12
                Camera.backgroundColor = new Color(92.0f / 255.0f, 63.0f / 255.0f, 18.0f / 255.0f, 1);
                break;
            case 2://65331E
                Camera.backgroundColor = new Color(101.0f / 255.0f, 51.0f / 255.0f, 30.0f / 255.0f, 1);
                break;
            case 3://4B4151
                Camera.backgroundColor = new Color(75.0f / 255.0f, 65.0f / 255.0f, 81.0f / 255.0f, 1);
                break;
            case 4://395646
                Camera.backgroundColor = new Color(57.0f / 255.0f, 86.0f / 255.0f, 70.0f / 255.0f, 1);
                break;
            case 5://6F3228
                Camera.backgroundColor = new Color(111.0f / 255.0f, 50.0f / 255.0f, 40.0f / 255.0f, 1);
                break;
            case 6://314863
                Camera.backgroundColor = new Color(49.0f / 255.0f, 72.0f / 255.0f, 99.0f / 255.0f, 1);
                break;
            case 7:
                Camera.backgroundColor = new Color(73.0f / 255.0f, 60.0f / 255.0f, 59.0f / 255.0f, 1);
                break;
            case 8:
                Camera.backgroundColor = new Color(73.0f / 255.0f, 60.0f / 255.0f, 59.0f / 255.0f, 1);
                break;
            case 9:
                Camera.backgroundColor = new Color(55.0f / 255.0f, 65.0f / 255.0f, 30.0f / 255.0f, 1);
                break;
        }
    }
    void LanguageSet()
    {
        // "CN" shows the simplified-character title; any other value shows the
        // traditional-character one.
        if (GameData.UserLanguage == "CN")
        {
            WordReviewTitle.text = "本次单字一览";
        }
        else
        {
            WordReviewTitle.text = "本次單字一覽";
        }
    }
    /// <summary>
    /// 設定地圖背景圖片與載入單字資料
    /// </summary>
    void BGImageSet()
    {
        // Chapters 0 to 6 load normal stage words. 7 loads the player's custom words, 8 the recent
        // mistakes and 9 mission words for the stage.
        switch (GameData.Chapter)
        {
            // Chapter 8 loads its words without changing NewBG, so the image already set on it
            // stays.
            case 0:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG0");
                QuestionData.LoadData(GameData.Chapter, GameData.Stage);
                break;
            case 1:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG1");
                QuestionData.LoadData(GameData.Chapter, GameData.Stage);
                break;
            case 2:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG2");
                QuestionData.LoadData(GameData.Chapter, GameData.Stage);
                break;
            case 3:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG3");
                QuestionData.LoadData(GameData.Chapter, GameData.Stage);
                break;
            case 4:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG4");
                QuestionData.LoadData(GameData.Chapter, GameData.Stage);
                break;
            case 5:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG5");
                QuestionData.LoadData(GameData.Chapter, GameData.Stage);
                break;
            case 6:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG6");
                QuestionData.LoadData(GameData.Chapter, GameData.Stage);
                break;
            case 7:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/BG_Mission");
                QuestionData.LoadData_CustomWord();
                break;
            case 8:
                QuestionData.LoadData_WrongWord();
                break;
            case 9:
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/BG_Mission");
                QuestionData.LoadData_mission(GameData.Stage);
                break;
        }
    }
    /// <summary>
    /// 設定背景音樂
    /// </summary>
    void MusicSet()
    {
        // Chapter 9 gets mission music, chapter 7 custom-word music, and all other chapters normal
        // music.
        if (GameData.Chapter == 9)
        {
            BG_AudioPlayer.clip = BG_MissionGame;
        }
        else if (GameData.Chapter == 7)
        {
            BG_AudioPlayer.clip = BG_CustomGame;
        }
        else
        {
            BG_AudioPlayer.clip = BG_NormalGame;
        }
    }
    /// <summary>
    /// 黑板進場
    /// </summary>
    void BlackBoardIN()
    {
        // Resets the blackboard to y 275, then tweens it up to 475 and back to scale 1, undoing
        // the zero scale left by BlackBoardOUT.
        Blackboard.SetActive(false);
        Blackboard.transform.localPosition = new Vector2(0, 275);
        Blackboard.SetActive(true);
        iTween.MoveTo(Blackboard, new Vector2(0, 475), 0.3f);
        iTween.ScaleTo(Blackboard, new Vector2(1, 1), 0.3f);
    }
    /// <summary>
    /// 黑板退場
    /// </summary>
    void BlackBoardOUT()
    {
        // Moves the blackboard up to y 775 while shrinking it to zero over 0.5 seconds.
        iTween.MoveTo(Blackboard, new Vector2(0, 775), 0.5f);
        iTween.ScaleTo(Blackboard, new Vector2(0, 0), 0.5f);
    }
    IEnumerator RadioMotion()
    {
        // Enlarges the radio to 1.1 over 0.3 seconds, then returns it to 1 over 0.2 seconds.
        iTween.ScaleTo(Radio, new Vector2(1.1f, 1.1f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(Radio, new Vector2(1, 1), 0.2f);
    }
}
