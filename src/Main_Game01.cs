/*
 * Runs a ten-question vocabulary quiz scene. GameData.Chapter picks the word set, background and
 * music, then a countdown intro plays. After that, each question cycles between the Question
 * state, with the clock ticking in Update, and the wait state, while the result animates.
 * QuestionSet fills the board and the four answer buttons from the VocabularyData lists and
 * advances QuestionProgress. AnswerCheck records the result in AnsResultData and starts
 * AnswerResultShow, which then starts either QuestionResetShow or, after the tenth question,
 * QuestionToResult. MyProcess is the shared gate: input and the clock act only while it is
 * Question, and only the intro and reset coroutines set it back to Question.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Main_Game01 : MonoBehaviour {


    //單字組資料
    VocabularyData QuestionData = new VocabularyData();

    /// <summary>
    /// Public, so the starting value comes from the inspector. Update switches on it, and the
    /// answer and voice buttons check it before acting.
    /// </summary>
    public Process MyProcess;

    public bool m_isTestMode;

    /// <summary>
    /// QuestionSet increments this after reading its lists, so while a question is being answered
    /// it holds that question's 1-based number.
    /// </summary>
    private int QuestionProgress = 0;
    /// <summary>
    /// When true, the prompt is the English word and the answers are Chinese, and the word's
    /// recording can be played.
    /// </summary>
    private bool QuestionIsEnglish = true;
    /// <summary>
    /// Runs across the whole game rather than per question: each question uses three entries, so
    /// ten questions read indices 0 to 29 of the wrong-answer lists.
    /// </summary>
    private int WrongDataId = 0;
    /// <summary>
    /// Index 0 to 3 of the button that holds the correct answer.
    /// </summary>
    private int AnswerId;
    /// <summary>
    /// Index of the pressed button, or -1 when time ran out.
    /// </summary>
    private int selectId;

    /// <summary>
    /// Set to -1 for a wrong answer or a timeout. AnswerResultShow treats 1 to 3 as correct grades
    /// and any other value as wrong.
    /// </summary>
    private int AnsResult;

    public GameObject Blackboard;


    string Voicestring;
    public Text Question;
    public Text Description;
    public Text QuestionCountText;
    public Button VoiceBtn;

    /// <summary>
    /// Index into Cats of the pose on screen. CatActionSet uses 0 for idle, 1 to 3 for wrong, 4 to
    /// 6 for correct and 7 for low time, so Cats needs at least eight entries.
    /// </summary>
    private int NowCatId = 0;
    public GameObject[] Cats;

    public Image TimeBar;
    public Sprite[] TimeBarSprite;
    public Text TimeText;
    public UINumber ScoreNumber;
    /// <summary>
    /// Game-clock units removed per real second. With MaxTime 10, a question lasts 10 / 1.25 = 8
    /// real seconds.
    /// </summary>
    private float TimeRate = 1.25f;//倒數速度
    private float MaxTime = 10;//每題作答時間
    private float NowTime = 10;//剩餘作答時間

    //回答按鈕
    public Button[] AnswerBtn;
    public Text[] AnswerText;
    public Sprite[] AnswerBG;
    /// <summary>
    /// Filled from AnswerBtn in UIInitialize, which must run before any result animation indexes
    /// it.
    /// </summary>
    private Tool_iTween[] AnswerObj = new Tool_iTween[4];
    public GameObject AnswerArea;
    public GameObject SelectArea;

    //回答結果面板
    public Tool_iTween CorrectAnswerObj;
    public Text CorrectAnswerText;
    public UINumber AddScoreNumber;
    public Tool_iTween UI_Correct;
    public Tool_iTween UI_Wrong;
    public Image UI_AnsResult;
    public Sprite[] AnsResultSprite;

    //遊戲結束面板
    public Tool_iTween UIFinish;

    //結算畫面物件
    public UI_ResultPage ResultPageObj;

    // 各項音效聲音資源
    public AudioClip SE_Curtain, SE_Countdown,
        SE_OK,
        SE_AnswerShow, SE_AnswerOut, SE_AnswerCorrect, SE_AnswerWrong,
        SE_EndGame, SE_NoTime;

    /// <summary>
    /// Makes the low-time warning fire once per question. AnswerCheck clears it.
    /// </summary>
    private bool isPlayNoTime = false;

    public AudioClip BG_NormalGame, BG_CustomGame, BG_MissionGame;
    public GameObject RewardButton;

    public AudioSource SE_AudioPlayer,//音效
        BG_AudioPlayer, //背景音樂
        Voice_AudioPlayer;//單字讀音

    public Text WordReviewTitle;

    public GameObject Count3, Count2, Count1, GameStartShow;

    public Image NewBG;
    public RectTransform Cat;

    // Use this for initialization
    void Start () {

        BGImageSet();
        AudioPlayerSet();
        MusicSet();
        LanguageSet();

        if (GameData.Chapter == 9)//如果是任務
        {
            QuestionIsEnglish = true;//一開始題目要是英文
        }

        AnsResultData.ResetData();

        ResultPageObj.QuestionData = QuestionData;

        UIInitialize();

        StartCoroutine(InScene());
         
    }
	
	// Update is called once per frame
	void Update () {

        switch (MyProcess)
        {
            case Process.Ready:
                break;
            case Process.Question:
                // One real second removes 1.25 units.
                NowTime -= Time.deltaTime * TimeRate;

                if (NowTime < 0)//如果時間到了
                {
                    NowTime = 0;
                    // -1 never equals an AnswerId of 0 to 3, so a timeout is graded as wrong.
                    // AnswerCheck switches MyProcess to wait, so this branch fires once.
                    AnswerCheck(-1);//以答錯處理
                }
                else if (NowTime<3 && !isPlayNoTime)
                {
                    isPlayNoTime = true;
                    SE_AudioPlayer.PlayOneShot(SE_NoTime);
                    CatActionSet(-2);
                }

                TimeBarSet();

                break;

           case Process.wait:
                break;
        }
    }//Update end

    /// <summary>
    /// Leaves one unit on the clock when the app is paused during a question with more left, so the
    /// player has little time left on return.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused && MyProcess == Process.Question && NowTime > 1)
        {
            NowTime = 1;
        }
    }

    #region UIInitialize
    /// <summary>
    /// Start calls this before InScene, so every button's Tool_iTween is cached before the first
    /// answer.
    /// </summary>
    void UIInitialize()
    {
        for (int a=0;a<4;a++)
        {
            AnswerObj[a] = AnswerBtn[a].GetComponent<Tool_iTween>();

        }

        ScoreNumber.SetNumber(0);
    }//UIInitialize end
    #endregion

    IEnumerator InScene()
    {
        // Sets the first question before the fade so it is already on the board when the curtain
        // rises.
        QuestionSet();

        // Adds an iTween camera-fade overlay and fades it from opaque over 1.2 seconds.
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1, 1.2f);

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
        SE_AudioPlayer.PlayOneShot(SE_Curtain);

        yield return new WaitForSeconds(0.1f);
        // The music clip chosen in MusicSet starts only here, at the curtain.
        BG_AudioPlayer.Play();
        BlackBoardIN();
        yield return new WaitForSeconds(0.2f);
        GameStartShow.SetActive(false);
        AnswerArea.transform.parent.gameObject.SetActive(true);
        if (QuestionIsEnglish)
        {
            yield return new WaitForSeconds(0.2f);
            PlayVoice();
        }

        yield return new WaitForSeconds(0.2f);
        // With an English prompt, about 3.8 seconds pass from the start of this coroutine before
        // the clock runs.
        MyProcess = Process.Question;



    }//InScene end

    /// <summary>
    /// Replays the word only while answering is open.
    /// </summary>
    public void OnPlayVoiceBtn()
    {
        if (MyProcess==Process.Question && QuestionIsEnglish)
        {
            PlayVoice();
        }
    }//OnPlayVoiceBtn end

    public void OnAnswerBtn(int Id)
    {
        if (MyProcess==Process.Question)//如果能回答
        {
            AnswerCheck(Id);

            // Played after AnswerCheck, which stops the low-time warning on the same source.
            SE_AudioPlayer.PlayOneShot(SE_OK);
            
        }
    }//OnAnswerBtn end

    /// <summary>
    /// Shared by button presses and by the timeout from Update.
    /// </summary>
    void AnswerCheck(int InputId)
    {
        if (isPlayNoTime)
        {
            isPlayNoTime = false;
            SE_AudioPlayer.Stop();
        }

        // Switched first, so Update stops the clock and later button presses are ignored while the
        // result shows.
        MyProcess = Process.wait;
            selectId = InputId;

            if (selectId == AnswerId)//回答正確
            {
                // A correct answer is graded from the time left.
                AnsResult = AnsResultData.AnswerCheck(NowTime);
            }
            else//回答錯誤
            {
                AnsResult = -1;
            }

            // Animates the displayed score to AnsResultData.score over 0.5 seconds.
            ScoreNumber.NumberTo(0.5f, AnsResultData.score);

            if (AnsResult > 0)
            {
                // The index is QuestionProgress minus 1 because QuestionSet already advanced the
                // counter, so question 1 writes entry 0.
                AnsResultData.AnsCorrect[QuestionProgress - 1] = true;
                AnsResultData.CorrectCount++;
            }
            else
            {
                AnsResultData.AnsCorrect[QuestionProgress - 1] = false;
            }

            StartCoroutine(AnswerResultShow());
    }//AnswerCheck end

    IEnumerator AnswerResultShow()
    {
        // On a timeout, selectId is -1 and no button is highlighted.
        if(selectId>=0)
        {
            //調整樣式
            AnswerObj[selectId].GetComponent<Image>().sprite = AnswerBG[1];
            AnswerObj[selectId].transform.SetParent(SelectArea.transform, false);
        }


        for(int a=0;a<AnswerObj.Length;a++)
        {
            AnswerObj[a].MoveTo(new Vector3(0, 0, 0), 0.3f);
        }

        yield return new WaitForSeconds(0.3f);

        // On a timeout, all four buttons are hidden, because no index equals -1.
        for (int a = 0; a < AnswerObj.Length; a++)
        {
            if (a != selectId)
            {
                AnswerObj[a].gameObject.SetActive(false);
            }
        }//只顯示選擇的答案

        // The Animator is turned off so it cannot override the squash to zero height. Afterwards
        // it is turned back on and the scale restored, so the button looks normal on the next
        // question.
        if (AnswerId != selectId && selectId >= 0)//如果不是回答正確
        {
            AnswerObj[selectId].GetComponent<Animator>().enabled = false;
            AnswerObj[selectId].ScaleTo(false,new Vector3(1,0,1), 0.1f);

            yield return new WaitForSeconds(0.1f);

            AnswerObj[selectId].gameObject.SetActive(false);
            AnswerObj[selectId].GetComponent<Animator>().enabled = true;
            AnswerObj[selectId].transform.localScale = new Vector3(1, 1, 1);
        }




        switch (AnsResult)
        {
            case 1:
            case 2:
            case 3:
                AddScoreNumber.SetNumber("+" + AnsResultData.AnsScore);

                UI_Correct.gameObject.SetActive(true);
                Description.gameObject.SetActive(true);
                CatActionSet(AnsResult);
                SE_AudioPlayer.PlayOneShot(SE_AnswerCorrect);

                yield return new WaitForSeconds(0.1f);
                // The grade picks the sprite; for example, AnsResult 2 shows AnsResultSprite[1].
                // This needs three sprites.
                UI_AnsResult.sprite = AnsResultSprite[AnsResult-1];
                UI_AnsResult.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.3f);
                PlayVoice();

                yield return new WaitForSeconds(0.8f);
                SE_AudioPlayer.PlayOneShot(SE_AnswerOut);

                UI_Correct.ColorTo(new Color(1, 1, 1, 0), 0.3f);
                UI_Correct.ScaleTo(false, new Vector3(0, 0, 0), 0.3f);
                UI_AnsResult.GetComponent<Tool_iTween>().ColorTo(new Color(1, 1, 1, 0), 0.3f);
                // This is safe only because a correct answer means selectId equals AnswerId, so
                // selectId is 0 or more.
                AnswerObj[selectId].MoveTo(new Vector3(0, 180, 0), 0.3f);

                yield return new WaitForSeconds(0.1f);
                UI_Correct.gameObject.SetActive(false);
                UI_AnsResult.gameObject.SetActive(false);
                AnswerObj[selectId].gameObject.SetActive(false);

                break;



            default:
                // Shows the panel whose text QuestionSet filled with the correct answer.
                CorrectAnswerObj.gameObject.SetActive(true);
                UI_Wrong.gameObject.SetActive(true);
                Description.gameObject.SetActive(true);
                CatActionSet(0);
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
        }//依照結果顯示不同答案結果面板

        // Returns the highlighted button to its normal sprite and to AnswerArea so it can be
        // reused.
        if (selectId >= 0)
        {
            //將樣式改回去
            AnswerObj[selectId].GetComponent<Image>().sprite = AnswerBG[0];
            AnswerObj[selectId].transform.SetParent(AnswerArea.transform, false);
        }

        // After the tenth answer the counter is already 10, so the game goes to the results.
        if (QuestionProgress < 10)//還有題目
        {
            StartCoroutine(QuestionResetShow());
        }
        else//題目全部答完
        {
            StartCoroutine(QuestionToResult());
            Debug.Log("進入結算流程");
        }

    }//AnswerResultShow end

    /// <summary>
    /// Reads index QuestionProgress from each list, so every list needs at least ten entries.
    /// </summary>
    void QuestionSet()
    {
        QuestionCountText.text = (QuestionProgress+1) + " /10";

        QuestionIsEnglish = true;
        

        //題目說明
        Description.text = QuestionData.DescriptionList[QuestionProgress];
        Description.gameObject.SetActive(false);

        //發音檔名
        Voicestring = QuestionData.EnglishList[QuestionProgress];

        if (QuestionIsEnglish)
        {
            Question.fontSize = 50;
            Question.text = QuestionData.EnglishList[QuestionProgress];
        }
        else
        {
            Question.fontSize = 40;
            Question.text = QuestionData.ChineseList[QuestionProgress];
            
        }//改變文字大小

        // Random.Range with integer bounds excludes the upper bound, so this gives 0 to 3.
        AnswerId = Random.Range(0, 4);//產生正確答案的Id編號

        //設置正確答案
        if (QuestionIsEnglish)
        {
            CorrectAnswerText.text = QuestionData.ChineseList[QuestionProgress];
            AnswerText[AnswerId].text = QuestionData.ChineseList[QuestionProgress];
        }//如果題目是英文
        else
        {
            CorrectAnswerText.text = QuestionData.EnglishList[QuestionProgress];
            AnswerText[AnswerId].text = QuestionData.EnglishList[QuestionProgress];
        }//如果題目是中文

        //設置錯誤答案
        for (var a=1;a<4;a++)
        {
            int AId = AnswerId + a;

            if(AId>=4)
            {
                AId -= 4;
            }

            if (QuestionIsEnglish)
            {
                AnswerText[AId].text = QuestionData.OtherChineseList[WrongDataId];
            }//如果題目是英文
            else
            {
                AnswerText[AId].text = QuestionData.OtherEnglishList[WrongDataId];
            }//如果題目是中文

            WrongDataId++;//錯誤解答ID+1
        }


        // Incremented after reading, so the questions use indices 0 to 9 and the counter text
        // shows 1 /10 to 10 /10.
        QuestionProgress++;//顯示題目進度+1

        //重置作答時間
        NowTime = MaxTime;
        TimeBarSet();
    }//QuestionSet end

    /// <summary>
    /// Slides the board out, swaps in the next question while it is off screen, and slides it back.
    /// </summary>
    IEnumerator QuestionResetShow()
    {
        CatActionSet(-1);

        BlackBoardOUT();
        yield return new WaitForSeconds(0.2f);
        QuestionSet();
        yield return new WaitForSeconds(0.2f);
        BlackBoardIN();
        SE_AudioPlayer.PlayOneShot(SE_AnswerShow);
        yield return new WaitForSeconds(0.2f);

        // Shows again the buttons that AnswerResultShow hid.
        for (int a=0;a<AnswerObj.Length;a++)
        {
            AnswerObj[a].gameObject.SetActive(true);
        }//全部答案顯示出來

        // Because of short-circuiting, PlayVoice runs only for English prompts. The voice button
        // grows back only when a clip was found.
        if (QuestionIsEnglish && PlayVoice())
        {
            iTween.ScaleTo(VoiceBtn.gameObject, new Vector3(1, 1, 1), 0.3f);
        }


        yield return new WaitForSeconds(0.3f);
        MyProcess = Process.Question;


    }//QuestionResetShow end

    /// <summary>
    /// -2 and -1 switch poses only when NowCatId is 0 or more. 0 picks a random wrong pose, and any
    /// other value picks a random correct pose.
    /// </summary>
    void CatActionSet(int ActionMode)
    {
        if (ActionMode == -2)//出現倒數計時
        {
            if (NowCatId >= 0)//如果場上有角色
            {
                Cats[NowCatId].SetActive(false);

                Cats[7].SetActive(true);
                NowCatId = 7;
            }
        }//出現倒數計時
        else if (ActionMode == -1)//重新選題狀態
        {
            if (NowCatId >= 0)//如果場上有角色
            {
                Cats[NowCatId].SetActive(false);

                Cats[0].SetActive(true);
                NowCatId = 0;
            }
        }//重新選題狀態
        else if (ActionMode == 0)//回答錯誤
        {
            // Gives 1 to 3, since the upper bound is excluded.
            int RId = Random.Range(1, 4);
            Cats[NowCatId].SetActive(false);
            Cats[RId].SetActive(true);
            NowCatId = RId;
        }//回答錯誤
        else
        {
            // Gives 4 to 6.
            int RId = Random.Range(4, 7);
            Cats[NowCatId].SetActive(false);
            Cats[RId].SetActive(true);
            NowCatId = RId;
        }//回答正確
    }//CatActionSet end

    /// <summary>
    /// The thresholds are fixed clock units, at quarters of a MaxTime of 10. For example, NowTime
    /// 4.2 gives sprite 2, fill 0.42 and the text "4.2".
    /// </summary>
    void TimeBarSet()
    {
        if (NowTime <= 2.5f)//低於四分之一時間
        {
            TimeBar.sprite = TimeBarSprite[3];
        }
        else if (NowTime <= 5f)//低於一半時間
        {
            TimeBar.sprite = TimeBarSprite[2];
        }
        else if(NowTime<=7.5f)//低於全部時間的四分之三
        {
            TimeBar.sprite = TimeBarSprite[1];
        }
        else
        {
            TimeBar.sprite = TimeBarSprite[0];
        }//依照剩餘時間改變控制條顏色



        TimeText.text = NowTime.ToString("0.0");
        TimeBar.fillAmount = NowTime / MaxTime;
    }//TimeBarSet end

    bool PlayVoice()
    {
        // Looks up the clip under Resources by the English word of the current question.
        AudioClip SE = (AudioClip)Resources.Load("Sound/Voice/" + Voicestring);

        if (SE != null)
        {
            Voice_AudioPlayer.PlayOneShot(SE);
            return true;
        }

        // Returns false when no clip exists, which QuestionResetShow uses to decide whether to
        // show the voice button.
        return false;
    }//PlayVoice end

    /// <summary>
    /// About 0.8 seconds after the last answer panel closes, the result page opens.
    /// </summary>
    IEnumerator QuestionToResult()
    {
        CatActionSet(-1);
        yield return new WaitForSeconds(0.1f);
        SE_AudioPlayer.PlayOneShot(SE_EndGame);
        UIFinish.gameObject.SetActive(true);
        // Music stops while the finish panel shows.
        BG_AudioPlayer.Stop();
        yield return new WaitForSeconds(0.3f);

        SE_AudioPlayer.PlayOneShot(SE_Curtain);
        yield return new WaitForSeconds(0.4f);
        ResultPageObj.Show();

    }//QuestionToResult end

    void AudioPlayerSet()
    {
        // Missing keys default to 1, so each channel plays unless its setting is saved as 0.
        if(PlayerPrefs.GetInt("setting_BG", 1)==0)//如果背景音樂沒開
        {
            BG_AudioPlayer.volume = 0;
        }
        else
        {
            BG_AudioPlayer.volume= 0.6f;
        }//背景音樂設置

        if(PlayerPrefs.GetInt("setting_SE", 1) == 0)//如果音效沒開
        {
            SE_AudioPlayer.volume = 0;
        }
        else
        {
            SE_AudioPlayer.volume = 1f;
        }//音效設置

        if(PlayerPrefs.GetInt("setting_OS", 1) == 0)//如果語音沒開
        {
            Voice_AudioPlayer.volume = 0;
        }
        else
        {
            Voice_AudioPlayer.volume = 1f;
        }//語音設置
    }//AudioPlayerSet end

    void LanguageSet()
    {
        // Exactly "CN" gets the simplified-character title; any other value gets the traditional
        // one.
        if(GameData.UserLanguage=="CN")
        {
            WordReviewTitle.text = "本次单字一览";
        }
        else
        {
            WordReviewTitle.text = "本次單字一覽";
        }
    }//LanguageSet end

    /// <summary>
    /// Chapters 0 to 6 load normal map data, 7 loads custom words, 8 the recent mistakes and 9 a
    /// mission; any other chapter loads no questions.
    /// </summary>
    void BGImageSet()
    {
        switch (GameData.Chapter)
        {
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

            // Besides the library background, this chapter moves the voice button and cat to fixed
            // positions.
            case 7://自訂單字
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/Library");
                VoiceBtn.GetComponent<RectTransform>().position = new Vector2(-240, -480);
                Cat.position = new Vector2(228, -388);

                QuestionData.LoadData_CustomWord();
                break;
            // No background sprite is loaded, so the scene's own image stays.
            case 8://最近錯誤
                QuestionData.LoadData_WrongWord();
                break;

            case 9://任務
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/BG_Mission");
                QuestionData.LoadData_mission(GameData.Stage);
                break;
        }
    }//BGImageSet end

    /// <summary>
    /// Only picks the clip; InScene starts playback.
    /// </summary>
    void MusicSet()
    {
        if(GameData.Chapter==9)//如果是任務
        {
            BG_AudioPlayer.clip = BG_MissionGame;
        }
        else if(GameData.Chapter==7 || GameData.Chapter == 8)
        {
            BG_AudioPlayer.clip = BG_CustomGame;
        }
        else
        {
            BG_AudioPlayer.clip = BG_NormalGame;
        }
        
    }//MusicSet end

    void BlackBoardIN()
    {
        // A y of 400 is the on-screen position and 690 the off-screen one. Each slide takes 0.3
        // seconds, while QuestionResetShow swaps content after 0.2 seconds.
        iTween.MoveTo(Blackboard,new Vector2( 0, 400), 0.3f);
    }

    void BlackBoardOUT()
    {
        iTween.MoveTo(Blackboard, new Vector2(0, 690), 0.3f);
    }


    //Enum

    public enum Process
    {
        Ready,//準備
        Question,//出題與回答
        wait//等待結果
    }//Enum

    
}
