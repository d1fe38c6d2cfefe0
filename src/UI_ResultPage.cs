/*
 * Shows the end-of-round screen for a vocabulary quiz and handles what follows from it. Show runs
 * ResultCal first, which grades stars from AnsResultData, stores the best score, stars and stage
 * unlocks in PlayerPrefs, and queues wrong answers. It then starts ResultPageShow, which animates
 * the outcome and hands off to GetMoney for the coin payout. MyProcess gates every button:
 * ResultNext moves from Result to the word-review list, and WordReviewNext or Replay moves from
 * WordReview to a scene load, with wait blocking input while a transition coroutine runs. GoADS
 * picks interstitial ads, a rewarded-ad button and a rating prompt from a run counter kept in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// Result and word-review controller for one finished round; Show must be called after QuestionData
/// and AnsResultData hold the round's words and answers, because every later step reads them.
/// </summary>
public class UI_ResultPage : MonoBehaviour
{

    /// <summary>
    /// Screen state used to gate input: Ready is the default until the result animation ends,
    /// Result accepts ResultNext, WordReview accepts review taps, Replay and WordReviewNext, and
    /// wait ignores everything during transitions.
    /// </summary>
    public enum Process
    {
        Ready,
        Result,
        WordReview,
        wait
    }


    /// <summary>
    /// Checked by every public tap handler and by the review row events, so a tap that arrives in
    /// the wrong state does nothing.
    /// </summary>
    public Process MyProcess;
    public VocabularyData QuestionData;

    /// <summary>
    /// result_CorrectRate is a percentage shown by the counter, and result_star runs from 0 to 3;
    /// result_star is only ever assigned a positive value, so it keeps its field default of 0 when
    /// no threshold is met.
    /// </summary>
    int result_CorrectRate, result_star;
    /// <summary>
    /// HighestScore holds the stored best before this run; NewScore becomes true only when this run
    /// beats it, which later shows the new-record badge.
    /// </summary>
    int HighestScore;
    bool NewScore;
    /// <summary>
    /// These two flags decide whether the word stores are written to disk on exit or replay, so an
    /// untouched store is not saved.
    /// </summary>
    bool isAddWrongWord;        //有無紀錄錯誤單字
    bool isAddCustomWord;       //有無自訂過單字

    /// <summary>
    /// Coins earned this round, starting at 0 and filled only by GetMoney; it is added on top of
    /// the stored total rather than replacing it.
    /// </summary>
    int money;


    #region Object
    public GameObject ResultPage;
    public UINumber ResultStageNumber;
    public UINumber ResultCorrectRateNumber;
    public Text ResultScoreTitle;
    public Text ResultHighestScoreTitle, CurrentScore, CurrentMoney;

    public GameObject CurrentMoneyObj, UI_NewScore;
    public GameObject[] UIStar;

    public GameObject UI_Fail, SuccessFX;

    public GameObject Cat, Cat2, Cat3Mask, Cat3, CatFail;
    public GameObject CatBackLight1, CatBackLight2, CatBackLight3;
    /// <summary>
    /// Ten row components created once in Start and reused, so opening the review only refills them
    /// instead of instantiating new rows.
    /// </summary>
    List<UI_WordReview> WordReviewList = new List<UI_WordReview>();

    public GameObject WordReviewPage, WordReviewContent, WordReviewPrefab;
    /// <summary>
    /// Top-left position of the first row; each further row is shifted by WordReviewsHeight, so row
    /// i sits at y = -100 - 190*i, for example row 3 at y = -670.
    /// </summary>
    Vector3 WordReviewsPos = new Vector3(250, -100, 0);
    Vector3 WordReviewsHeight = new Vector3(0, -190, 0);

    public GameObject BlackBG;

    public MessageBox messageBox;
    #endregion

    #region Audio
    public AudioClip MU_Result;
    public AudioClip[] SE_Star;
    public AudioClip SE_ClearNormal, SE_ClearCrown;
    public AudioClip SE_FailHit, SE_Fail;
    public AudioClip SE_OK, SE_Add, SE_WrongHint;
    public AudioClip SE_GetMoney, SE_CostMoney;

    AudioSource SE_AudioPlayer;
    public AudioSource BG_AudioPlayer, Voice_AudioPlayer;
    #endregion
    #region AD
    public GameObject RewardButton;
    public GameObject MoneyItem, Money;
    #endregion

    public GameObject WordViewPort,YesNoView;
    
    public Text GetMoneyText;

    /// <summary>
    /// Set false by GoADS when an interstitial was actually shown, which suppresses the rewarded-ad
    /// button in the same pass.
    /// </summary>
    bool ifCanShowAD;
    public Image ResultBG;
    /// <summary>
    /// Count of result screens opened so far, stored in PlayerPrefs under ADSCount; GoADS tests its
    /// remainders to space out ads and the rating prompt.
    /// </summary>
    int CurAdTimes;


    //新單字提示
    public GameObject AddWordHint;
    bool ifCreatBanner;
    bool ifCreatInter;


    bool ifReplay,ifNewPass;
    
    // Use this for initialization
    void Start()
    {
        // Volumes and labels are set before any sound plays or text shows, and the rows are built
        // here so WordReviewSet can fill them later.
        AudioPlayerSet();
        LanguageSet();
        CreationWordReviewObj();
        // Turning the viewport off and on again runs its OnDisable and OnEnable, which refreshes
        // it after the rows were parented into the content.
        WordViewPort.SetActive(false);
        WordViewPort.SetActive(true);
        // Each start adds one to the stored counter and writes it straight back, so the count
        // persists across scenes; a first run reads the default 0 and stores 1.
        CurAdTimes = PlayerPrefs.GetInt("ADSCount")+1;
        PlayerPrefs.SetInt("ADSCount", CurAdTimes);
    }

    /// <summary>
    /// Reads the three sound settings, which default to 1 (on); only a stored 0 mutes a player, and
    /// it does so by volume rather than by disabling it.
    /// </summary>
    void AudioPlayerSet()
    {
        SE_AudioPlayer = GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0)
        { BG_AudioPlayer.volume = 0; }
        if (PlayerPrefs.GetInt("setting_SE", 1) == 0)
        { SE_AudioPlayer.volume = 0; }
        if (PlayerPrefs.GetInt("setting_OS", 1) == 0)
        { Voice_AudioPlayer.volume = 0; }
    }

    /// <summary>
    /// Builds exactly ten rows, enough for one round, and subscribes this page to each row's add
    /// and voice events so all rows report to the same handlers.
    /// </summary>
    void CreationWordReviewObj()
    {
        for (int i = 0; i < 10; i++)
        {
            // Each row is parented under the scroll content and placed by its index, so the list
            // order matches the question order.
            GameObject newObj = Instantiate(WordReviewPrefab);
            newObj.transform.parent = WordReviewContent.transform;
            newObj.transform.localPosition = WordReviewsPos + WordReviewsHeight * i;
            UI_WordReview newWordReview = newObj.GetComponent<UI_WordReview>();
            newWordReview.OnAddEvent += OnAddWord_WordReview;
            newWordReview.OnPlayVoiceEvent += OnPlayVoice_WordReview;
            WordReviewList.Add(newWordReview);
        }
    }
    /// <summary>
    /// Resets row positions and loads question i into row i, so QuestionData must hold at least ten
    /// English words or the indexing fails.
    /// </summary>
    void WordReviewSet()
    {
        for (int i = 0; i < WordReviewList.Count; i++)
        {
            WordReviewList[i].transform.localPosition = WordReviewsPos + WordReviewsHeight * i;
            WordReviewList[i].DataLoad(i, QuestionData);
            // Words already in the custom store get a greyed add button, the same colour
            // OnAddWord_WordReview applies after a successful add.
            if (CustomWordData.CheckIfExistWord(QuestionData.EnglishList[i]))
            { WordReviewList[i].AddWordBtn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f); }
        }
    }
    /// <summary>
    /// A UserLanguage of "CN" selects the first set of strings; every other value falls through to
    /// the second set.
    /// </summary>
    void LanguageSet()
    {
        if (GameData.UserLanguage == "CN")
        {
            ResultScoreTitle.text = "本次成绩";
            ResultHighestScoreTitle.text = "获得金币";
            GetMoneyText.text = "看影片拿金币";
        }
        else
        {
            ResultScoreTitle.text = "本次成績";
            ResultHighestScoreTitle.text = "獲得金幣";
            GetMoneyText.text = "看影片拿金幣";
        }
    }
    /// <summary>
    /// Scoring runs to completion first because ResultPageShow reads result_star, NewScore and
    /// ifNewPass as soon as it starts.
    /// </summary>
    public void Show()
    {
        ResultCal();

        StartCoroutine(ResultPageShow());
        print("CurAdTimes=" + CurAdTimes);
    }

    /// <summary>
    /// Computes the grade, updates saved progress and collects wrong answers; all stores are
    /// flushed with one PlayerPrefs.Save at the end.
    /// </summary>
    void ResultCal()
    {
        // Ten points per correct answer, for example 7 correct gives 70.
        result_CorrectRate = AnsResultData.CorrectCount * 10;
        #region Result star
        // All three modes use the same thresholds: 850 or more with all ten correct gives 3 stars,
        // 700 or more gives 2, and 550 or more gives 1. For example, 900 points with 9 correct
        // gives 2 stars, because the first test needs CorrectCount == 10.
        if (GameData.GameMode == 1)
        {
            //經典模式判斷
            if (AnsResultData.score >= 850 && AnsResultData.CorrectCount == 10)
            { result_star = 3; }
            else if (AnsResultData.score >= 700)
            { result_star = 2; }
            else if (AnsResultData.score >= 550)
            { result_star = 1; }
        }
        else if (GameData.GameMode == 2)
        {
            //練習模式判斷
            if (AnsResultData.score >= 850 && AnsResultData.CorrectCount == 10)
            { result_star = 3; }
            else if (AnsResultData.score >= 700)
            { result_star = 2; }
            else if (AnsResultData.score >= 550)
            { result_star = 1; }
        }
        else if (GameData.GameMode == 4)
        {
            //極速模式判斷
            if (AnsResultData.score >= 850 && AnsResultData.CorrectCount == 10)
            { result_star = 3; }
            else if (AnsResultData.score >= 700)
            { result_star = 2; }
            else if (AnsResultData.score >= 550)
            { result_star = 1; }
        }
        #endregion



        // Progress is kept per chapter and per mode only for chapters below 7; chapter 9 has its
        // own mission block below, and chapters 7 and 8 record nothing.
        if (GameData.Chapter < 7)
        {
            #region Level 1
            // Mode 1 keys have no mode tag (Score_ChX_StY and Star_ChX_StY), while modes 2 and 4
            // add Mode2 or Mode4 to the prefix.
            if (GameData.GameMode == 1)
            {
                //目前分數資料讀取
                HighestScore = PlayerPrefs.GetInt("Score_Ch" + GameData.Chapter + "_St" + GameData.Stage, 0);
                if (AnsResultData.score > HighestScore)
                {
                    PlayerPrefs.SetInt("Score_Ch" + GameData.Chapter + "_St" + GameData.Stage, AnsResultData.score);
                    NewScore = true;
                }
                //紀錄星星數量並累計總數
                int OrdStar = PlayerPrefs.GetInt("Star_Ch" + GameData.Chapter + "_St" + GameData.Stage, 0);
                // Only the gain over the stored stars is added to the chapter total, so replaying
                // a stage at an equal or lower grade never counts stars twice; for example, going
                // from 1 to 3 stars adds 2.
                if (result_star > OrdStar)
                {
                    // Chapters 0 to 6 each have their own counter; any other value falls to
                    // default and changes no total, though the stage's stars are still saved
                    // below.
                    switch (GameData.Chapter)
                    {
                        case 0:
                            CountAllScore.AllStarChap0_M1 += result_star - OrdStar;
                            break;
                        case 1:
                            CountAllScore.AllStarChap1_M1 += result_star - OrdStar;
                            break;
                        case 2:
                            CountAllScore.AllStarChap2_M1 += result_star - OrdStar;
                            break;
                        case 3:
                            CountAllScore.AllStarChap3_M1 += result_star - OrdStar;
                            break;
                        case 4:
                            CountAllScore.AllStarChap4_M1 += result_star - OrdStar;
                            break;
                        case 5:
                            CountAllScore.AllStarChap5_M1 += result_star - OrdStar;
                            break;
                        case 6:
                            CountAllScore.AllStarChap6_M1 += result_star - OrdStar;
                            break;
                        default:
                            break;
                    }
                    // The stage's stars are saved only when they go up, and the shared totals are
                    // refreshed after the counter changed.
                    PlayerPrefs.SetInt("Star_Ch" + GameData.Chapter + "_St" + GameData.Stage, result_star);
                    CountAllScore.UpdateChangeScore();
                }

                //根據結果開啟新關卡
                if (result_star>=1)
                {
                    // A missing star key reads as -1, meaning locked; writing 0 unlocks the next
                    // stage and marks it as newly passed, which adds the 50-coin bonus in
                    // GetMoney. Stage 100 is excluded, so nothing beyond 100 is unlocked.
                    if (GameData.Stage <= 99)
                    {
                        if (PlayerPrefs.GetInt("Star_Ch" + GameData.Chapter + "_St" + (GameData.Stage + 1), -1) <=-1 )
                        {
                            ifNewPass = true;
                            PlayerPrefs.SetInt("Star_Ch" + GameData.Chapter + "_St" + (GameData.Stage + 1), 0);
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", (GameData.Stage + 1)); //紀錄該章節遊戲模式最新關卡進度
                            GameData.ifPassStage = true;
                        }
                    }
                    // Chapter 0 ends at stage 70 and the other chapters end at stage 100; passing
                    // the last stage sets the chapter-mode Done flag once and pins LastStage to
                    // that stage.
                    if (GameData.Chapter == 0)
                    {
                        if (GameData.Stage == 70)
                        {
                            // Stage 70 also passed the unlock step above, so in mode 1 this clears
                            // the ifPassStage set there and overwrites the LastStage written as
                            // 71.
                            GameData.ifPassStage = false;
                            if (PlayerPrefs.GetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done") == 0)
                            {
                                ifNewPass = true;
                                PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done", 1);
                            }
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", 70);
                        }
                    }
                    else
                    {
                        if (GameData.Stage == 100)//判斷是否已魔王第一次通過此章節此模式
                        {
                            if (PlayerPrefs.GetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done") == 0)
                            {
                                ifNewPass = true;
                                PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done", 1);
                            }
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", 100);
                        }
                    }
                }
            }
            #endregion
            #region Level 2
            else if (GameData.GameMode == 2)
            {
                //目前分數資料讀取
                HighestScore = PlayerPrefs.GetInt("Score_Mode2Ch" + GameData.Chapter + "_St" + GameData.Stage, 0);
                // Same score, star and unlock rules as mode 1, kept under Mode2 keys and the _M2
                // totals.
                if (AnsResultData.score > HighestScore)
                {
                    PlayerPrefs.SetInt("Score_Mode2Ch" + GameData.Chapter + "_St" + GameData.Stage, AnsResultData.score);
                    NewScore = true;
                }
                //紀錄星星數量並累計總數
                int OrdStar = PlayerPrefs.GetInt("Star_Mode2Ch" + GameData.Chapter + "_St" + GameData.Stage, 0);
                if (result_star > OrdStar)
                {
                    switch (GameData.Chapter)
                    {
                        case 0:
                            CountAllScore.AllStarChap0_M2 += result_star - OrdStar;
                            break;
                        case 1:
                            CountAllScore.AllStarChap1_M2 += result_star - OrdStar;
                            break;
                        case 2:
                            CountAllScore.AllStarChap2_M2 += result_star - OrdStar;
                            break;
                        case 3:
                            CountAllScore.AllStarChap3_M2 += result_star - OrdStar;
                            break;
                        case 4:
                            CountAllScore.AllStarChap4_M2 += result_star - OrdStar;
                            break;
                        case 5:
                            CountAllScore.AllStarChap5_M2 += result_star - OrdStar;
                            break;
                        case 6:
                            CountAllScore.AllStarChap6_M2 += result_star - OrdStar;
                            break;
                        default:
                            break;
                    }
                    PlayerPrefs.SetInt("Star_Mode2Ch" + GameData.Chapter + "_St" + GameData.Stage, result_star);
                    CountAllScore.UpdateChangeScore();
                }

                //根據結果開啟新關卡
                if (result_star >= 1)
                {
                    if (GameData.Stage <= 99)
                    {
                        if (PlayerPrefs.GetInt("Star_Mode2Ch" + GameData.Chapter + "_St" + (GameData.Stage + 1), -1) <= -1)
                        {
                            ifNewPass = true;
                            PlayerPrefs.SetInt("Star_Mode2Ch" + GameData.Chapter + "_St" + (GameData.Stage + 1), 0);
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", (GameData.Stage + 1)); //紀錄該章節遊戲模式最新關卡進度
                            GameData.ifPassStage = true;
                        }
                    }
                    if (GameData.Chapter == 0)
                    {
                        if (GameData.Stage == 70)
                        {
                            if (PlayerPrefs.GetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done") == 0)
                            {
                                ifNewPass = true;
                                PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done", 1);
                            }
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", 70);
                        }
                    }
                    else
                    {
                        if (GameData.Stage == 100)
                        {
                            if (PlayerPrefs.GetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done") == 0)
                            {
                                ifNewPass = true;
                                PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done", 1);
                            }
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", 100);
                        }
                    }
                }
            }
            #endregion
            #region Level 4
            else if (GameData.GameMode == 4)
            {
                //目前分數資料讀取
                HighestScore = PlayerPrefs.GetInt("Score_Mode4Ch" + GameData.Chapter + "_St" + GameData.Stage, 0);
                if (AnsResultData.score > HighestScore)
                {
                    PlayerPrefs.SetInt("Score_Mode4Ch" + GameData.Chapter + "_St" + GameData.Stage, AnsResultData.score);
                    NewScore = true;
                }
                //紀錄星星數量並累計總數
                int OrdStar = PlayerPrefs.GetInt("Star_Mode4Ch" + GameData.Chapter + "_St" + GameData.Stage, 0);
                if (result_star > OrdStar)
                {
                    // Mode 4 stars are added to the _M3 chapter totals.
                    switch (GameData.Chapter)
                    {
                        case 0:
                            CountAllScore.AllStarChap0_M3 += result_star - OrdStar;
                            break;
                        case 1:
                            CountAllScore.AllStarChap1_M3 += result_star - OrdStar;
                            break;
                        case 2:
                            CountAllScore.AllStarChap2_M3 += result_star - OrdStar;
                            break;
                        case 3:
                            CountAllScore.AllStarChap3_M3 += result_star - OrdStar;
                            break;
                        case 4:
                            CountAllScore.AllStarChap4_M3 += result_star - OrdStar;
                            break;
                        case 5:
                            CountAllScore.AllStarChap5_M3 += result_star - OrdStar;
                            break;
                        case 6:
                            CountAllScore.AllStarChap6_M3 += result_star - OrdStar;
                            break;
                        default:
                            break;
                    }
                    PlayerPrefs.SetInt("Star_Mode4Ch" + GameData.Chapter + "_St" + GameData.Stage, result_star);
                    CountAllScore.UpdateChangeScore();
                }

                //根據結果開啟新關卡
                if (result_star >= 1 )
                {
                    if (GameData.Stage <= 99)
                    {
                        if (PlayerPrefs.GetInt("Star_Mode4Ch" + GameData.Chapter + "_St" + (GameData.Stage + 1), -1) <= -1 )
                        {
                            ifNewPass = true;
                            PlayerPrefs.SetInt("Star_Mode4Ch" + GameData.Chapter + "_St" + (GameData.Stage + 1), 0);
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", (GameData.Stage + 1)); //紀錄該章節遊戲模式最新關卡進度
                            GameData.ifPassStage = true;
                        }
                    }
                    if (GameData.Chapter == 0)
                    {
                        if (GameData.Stage == 70)
                        {
                            if (PlayerPrefs.GetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done") == 0)
                            {
                                ifNewPass = true;
                                PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done", 1);
                            }
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", 70);
                        }
                    }
                    else
                    {
                        if (GameData.Stage == 100)
                        {
                            if (PlayerPrefs.GetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done") == 0)
                            {
                                ifNewPass = true;
                                PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "Done", 1);
                            }
                            PlayerPrefs.SetInt("Chapter" + GameData.Chapter + "Mode" + GameData.GameMode + "LastStage", 100);
                        }
                    }
                }
            }
            #endregion
        }


        #region Level_Mission
        // Mission stages (chapter 9) save score and stars only when at least one star was earned,
        // and add the star gain to the mission total instead of a chapter total.
        if (GameData.Chapter == 9)
        {
            if (result_star >= 1)
            {
                //目前分數資料讀取
                HighestScore = PlayerPrefs.GetInt("Score_Mission" + GameData.Stage, 0);
                if (AnsResultData.score > HighestScore)
                {
                    PlayerPrefs.SetInt("Score_Mission" + GameData.Stage, AnsResultData.score);
                    NewScore = true;
                }
                //紀錄星星數量並累計總數
                int OrdStar = PlayerPrefs.GetInt("Star_Mission" + GameData.Stage, 0);
                if (result_star > OrdStar)
                {
                    PlayerPrefs.SetInt("Star_Mission" + GameData.Stage, result_star);
                    print("CountAllScore.AllGetStarMission=" + CountAllScore.AllGetStarMission);
                    print("result_star-OrdStar=" + (result_star - OrdStar));
                    CountAllScore.AllGetStarMission += (result_star - OrdStar);
                    print("CountAllScore.AllGetStarMission=" + CountAllScore.AllGetStarMission);
                }
            }
        }
        #endregion

        
        // Flushes every PlayerPrefs change made above before the wrong words are collected.
        PlayerPrefs.Save();
        // Wrong words are only added in memory here; they are written to disk by Replay or
        // ExitScene through isAddWrongWord.
        CheckWrongWord();
    }
    /// <summary>
    /// Plays the result sequence in timed steps and finally sets MyProcess to Result, either
    /// directly or through GetMoney, which is what makes the next button respond.
    /// </summary>
    IEnumerator ResultPageShow()
    {
        // The coin display and item are shown first so the total is visible before any payout
        // animation.
        BlackBG.SetActive(true);
        SetMoney();
        MoneyItem.SetActive(true);
        CurrentScore.text = "" + AnsResultData.score;
        // Stage numbers exist only for chapters below 7; the correct-rate counter starts at 0 so
        // it can count up later.
        if (GameData.Chapter < 7)
        {
            ResultStageNumber.SetNumber(GameData.Stage);
            // The "?" is replaced with the earned amount by GetMoney. A failed run or a chapter of
            // 7 or above shows "--" instead, which GetMoney still fills in for a passed mission.
            CurrentMoney.text = "?";
        }
        else
        {
            ResultStageNumber.SetNumber("--");
            CurrentMoney.text = "--";
        }
        ResultCorrectRateNumber.SetNumber(0);
        // A zero-star result hides the star row, shows the fail background and cat, then shakes
        // the page over one second with a hit sound followed by the fail sound 0.8 seconds later.
        if (result_star == 0)
        {
            UIStar[0].transform.parent.gameObject.SetActive(false);
            CurrentMoney.text = "--";
            // The sprite is loaded from a Resources folder path, so the asset must stay under that
            // name.
            ResultBG.sprite = Resources.Load <Sprite>("LoadImage/ResultBG2");
            Cat.gameObject.SetActive(false);
            CatFail.SetActive(true);

            ResultPage.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            BG_AudioPlayer.clip = MU_Result;
            BG_AudioPlayer.Play();
            ResultCorrectRateNumber.SetNumber(0.5f, result_CorrectRate);
            yield return new WaitForSeconds(0.25f);
            if (NewScore == true)
            { UI_NewScore.SetActive(true); }
            UI_Fail.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            iTween.ShakePosition(ResultPage, new Vector3(5, 5, 5), 1f);
            iTween.ShakeRotation(ResultPage, new Vector3(0, 0, 3), 1f);
            SE_AudioPlayer.PlayOneShot(SE_FailHit);
            yield return new WaitForSeconds(0.8f);
            SE_AudioPlayer.PlayOneShot(SE_Fail);
        }
        else
        {
            // Stars appear one at a time with 0.5 seconds between them, and the cat art is swapped
            // for the larger version at each star.
            ResultPage.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            BG_AudioPlayer.clip = MU_Result;
            BG_AudioPlayer.Play();
            ResultCorrectRateNumber.SetNumber(0.5f, result_CorrectRate);
            yield return new WaitForSeconds(0.5f);
            if (result_star >= 1)
            {
                SE_AudioPlayer.PlayOneShot(SE_Star[0]);
                Cat.GetComponent<Tool_iTween>().ScaleSet();
                UIStar[0].SetActive(true);
                yield return new WaitForSeconds(0.5f);
            }
            if (result_star >= 2)
            {
                SE_AudioPlayer.PlayOneShot(SE_Star[1]);
                Cat.gameObject.SetActive(false);
                Cat2.gameObject.SetActive(true);
                Cat2.GetComponent<Tool_iTween>().ScaleSet();
                UIStar[1].SetActive(true);
                yield return new WaitForSeconds(0.5f);
            }
            // The third star is only reachable with all ten correct, matching the ResultCal rule,
            // so it is tested inside that branch; the normal clear sound plays whenever fewer than
            // ten were correct.
            if (AnsResultData.CorrectCount == 10)
            {
                if (result_star >= 3)
                {
                    SE_AudioPlayer.PlayOneShot(SE_Star[2]);
                    Cat2.gameObject.SetActive(false);
                    Cat3Mask.gameObject.SetActive(true);
                    Cat3.gameObject.SetActive(true);
                    Cat3.GetComponent<Tool_iTween>().ScaleSet();
                    UIStar[2].SetActive(true);
                    yield return new WaitForSeconds(0.5f);
                    SE_AudioPlayer.PlayOneShot(SE_ClearCrown);
                }
            }
            else
            {
                SE_AudioPlayer.PlayOneShot(SE_ClearNormal);
            }
            if (NewScore == true)
            { UI_NewScore.SetActive(true); }

            // The back light is chosen by the final star count, one light per grade.
            switch (result_star)
            {
                case 1:
                    CatBackLight1.gameObject.SetActive(true);
                    break;
                case 2:
                    CatBackLight2.gameObject.SetActive(true);
                    break;
                case 3:
                    CatBackLight3.gameObject.SetActive(true);
                    break;
            }
        }
        // Passed runs in chapters below 7 or in missions pay coins, and GetMoney then sets Result;
        // every other case waits 0.3 seconds and sets Result here.
        if (result_star >= 1)
        {
            if (GameData.Chapter < 7 || GameData.Chapter == 9)
            {
                // Started as a separate coroutine, so this one ends without waiting for the
                // payout.
                StartCoroutine("GetMoney");
            }
            else
            {
                yield return new WaitForSeconds(0.3f);
                MyProcess = Process.Result;
            }
        }
        else
        {
            yield return new WaitForSeconds(0.3f);
            MyProcess = Process.Result;
        }
    }

    /// <summary>
    /// Adds the round's coins to the stored total and shows the amount with a quick scale pulse
    /// before allowing the player to continue.
    /// </summary>
    IEnumerator GetMoney()
    {
        yield return new WaitForSeconds(0.2f);
        SE_AudioPlayer.PlayOneShot(SE_CostMoney);
        // Integer division drops the last digit, for example 735 points gives 73 coins, and a
        // newly unlocked stage or first finished chapter adds 50, giving 123.
        money = money + AnsResultData.score / 10;
        if(ifNewPass)
        {
            money = money + 50;
        }
        iTween.ScaleTo(CurrentMoney.gameObject, new Vector2(1.3f, 1.3f), 0.4f);
        CurrentMoney.text = "" + money;
        // The stored total is read with a default of 0, so a first payout stores just the earned
        // amount.
        PlayerPrefs.SetInt("Money", money + PlayerPrefs.GetInt("Money"));
        SetMoney();
        yield return new WaitForSeconds(0.4f);
        iTween.ScaleTo(CurrentMoney.gameObject, new Vector2(1f, 1f), 0.2f);
        MyProcess = Process.Result;
    }

    /// <summary>
    /// Fills the review rows, turns the result page edge-on over 0.3 seconds, then swaps in the
    /// review page.
    /// </summary>
    IEnumerator WordReviewShow()
    {
        WordReviewSet();
        // The 0.3 second wait below matches this rotation's duration, so the page is hidden only
        // after it has turned away.
        ResultPage.GetComponent<Tool_iTween>().RotateTo(new Vector3(0, 90, 0), 0.3f, iTween.EaseType.easeInSine);
        yield return new WaitForSeconds(0.3f);


        ResultPage.SetActive(false);
        WordReviewPage.GetComponent<Tool_iTween>().RotationSet();
        WordReviewPage.transform.localPosition = new Vector3(0, 0, 0);

        yield return new WaitForSeconds(0.5f);
        // Review taps are accepted only from here, half a second after the page appears.
        MyProcess = Process.WordReview;

        // Ads are decided only once the review page is showing, so they never cut into the result
        // animation.
        GoADS();
    }
    /// <summary>
    /// Opens the store page that matches the platform and the GameData.IsPro build; every platform
    /// other than iPhone uses the Android branch.
    /// </summary>
    public void TapYES()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                if (GameData.IsPro)
                {
                    Application.OpenURL("https://itunes.apple.com/app/idAPP_STORE_ID_PRO");
                }
                else
                {
                    Application.OpenURL("https://itunes.apple.com/app/idAPP_STORE_ID");
                }
                break;
            case RuntimePlatform.Android:
            default:
                if (GameData.IsPro)
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=PLAY_PACKAGE_ID_PRO");
                }
                else
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=PLAY_PACKAGE_ID");
                }
                break;
        }
        messageBox.ShowBox_AutoClose("Thanks for your support!",1);
        YesNoView.SetActive(false);
        // Tapping yes grants 2000 coins and sets IfGoReview301, which GoADS checks so the prompt
        // is not offered again.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 2000);
        PlayerPrefs.SetInt("IfGoReview301", 1);
        SetMoney();
    }

    public void TapNO()
    {
        YesNoView.SetActive(false);
    }

    /// <summary>
    /// Walks every question in QuestionData and stores each one whose answer was wrong; AnsCorrect
    /// must have at least as many entries as EnglishList.
    /// </summary>
    void CheckWrongWord()
    {
        for (int i = 0; i < QuestionData.EnglishList.Count; i++)
        {
            if (!AnsResultData.AnsCorrect[i])
            {
                isAddWrongWord = true;
                WrongWordData.AddWrongWord(QuestionData.EnglishList[i], QuestionData.ChineseList[i], QuestionData.DescriptionList[i]);
            }
        }
    }

    /// <summary>
    /// Plays the word's voice clip from Resources by its displayed text; a word with no matching
    /// clip plays nothing.
    /// </summary>
    void OnPlayVoice_WordReview(UI_WordReview WordReview)
    {
        if (MyProcess == Process.WordReview)
        {
            AudioClip VoiceSE = (AudioClip)Resources.Load("Sound/Voice/" + WordReview.Word.text);
            if (VoiceSE != null)
            {
                Voice_AudioPlayer.PlayOneShot(VoiceSE);
            }
        }
    }
    /// <summary>
    /// Adds the row's word to the custom store using the row's id as the QuestionData index.
    /// </summary>
    void OnAddWord_WordReview(UI_WordReview WordReview)
    {
        if (MyProcess == Process.WordReview)
        {
            // AddCustomWord returns 1 on success and -1 when the store is full; any other value is
            // treated as a word already in the store.
            int Reuslt = CustomWordData.AddCustomWord(QuestionData.EnglishList[WordReview.id], QuestionData.ChineseList[WordReview.id], QuestionData.DescriptionList[WordReview.id]);
            string text = string.Empty;
            switch (Reuslt)
            {
                case 1:
                    SE_AudioPlayer.PlayOneShot(SE_Add);
                    // The hint is switched off and back on so it is re-enabled on every add, even
                    // when it was already showing.
                    AddWordHint.SetActive(false);
                    isAddCustomWord = true;
                    WordReviewList[WordReview.id].AddWordBtn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    AddWordHint.SetActive(true);
                    break;
                // The default case sits between the others but only catches results that are
                // neither 1 nor -1.
                default:
                    SE_AudioPlayer.PlayOneShot(SE_WrongHint);
                    if (GameData.UserLanguage == "CN")
                    { text = "字库已存在此单字！"; }
                    else
                    { text = "字庫已存在此單字！"; }
                    messageBox.ShowBox_AutoClose(text, 0.3f);
                    break;
                case -1:
                    SE_AudioPlayer.PlayOneShot(SE_WrongHint);
                    if (GameData.UserLanguage == "CN")
                    { text = "字库空间已满！"; }
                    else
                    { text = "字庫空間已滿！"; }
                    messageBox.ShowBox_AutoClose(text, 0.3f);
                    break;
            }

        }
    }
    /// <summary>
    /// Switching to wait before starting the coroutine means a second tap during the flip is
    /// ignored.
    /// </summary>
    public void ResultNext()
    {
        if (MyProcess == Process.Result)
        {
            MyProcess = Process.wait;
            SE_AudioPlayer.PlayOneShot(SE_OK);
            StartCoroutine(WordReviewShow());
        }
    }


    /// <summary>
    /// Leaves through ExitScene, which fades out and saves before loading the next scene.
    /// </summary>
    public void WordReviewNext()
    {
        if (MyProcess == Process.WordReview)
        {
            MyProcess = Process.wait;
            SE_AudioPlayer.PlayOneShot(SE_OK);
            StartCoroutine(ExitScene());
        }
    }

    /// <summary>
    /// Saves any changed word stores and reloads through the loading scene straight away, with no
    /// fade.
    /// </summary>
    public void Replay()
    {
        if (MyProcess == Process.WordReview)
        {
            MyProcess = Process.wait;
            SE_AudioPlayer.PlayOneShot(SE_OK);
            if (isAddCustomWord)
            { CustomWordData.SaveData(); }
            if (isAddWrongWord)
            { WrongWordData.SaveData(); }
            SceneManager.LoadScene("Scene_Loading");
        }
    }
    /// <summary>
    /// Fades the camera and music over 0.3 seconds, saves, then picks the scene by chapter: 7 goes
    /// to the custom word scene, 9 to missions, and everything else to the menu.
    /// </summary>
    IEnumerator ExitScene()
    {
        MyProcess = Process.wait;
        // The word stores are saved before the wait so they are written even while the fade plays.
        iTween.CameraFadeTo(1, 0.3f);
        iTween.AudioTo(BG_AudioPlayer.gameObject, 0f, 1f, 0.3f);

        if (isAddCustomWord)
        { CustomWordData.SaveData(); }
        if (isAddWrongWord)
        { WrongWordData.SaveData(); }
        yield return new WaitForSeconds(0.3f);
        if (GameData.Chapter == 7)
        {
            SceneManager.LoadScene("Scene_CustomWord");
        }
        else if (GameData.Chapter == 9)
        {
            SceneManager.LoadScene("Scene_Mission");
        }
        else
        {
            SceneManager.LoadScene("Scene_Menu");
        }
    }
    /// <summary>
    /// The button is hidden before checking readiness, so it cannot be tapped twice; if the ad is
    /// not ready, the button stays hidden and nothing is granted.
    /// </summary>
    public void showRewardADS()
    {
        //===Reward AD
        RewardButton.SetActive(false);
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    /// <summary>
    /// Only a fully watched ad grants 300 coins; a skipped or failed ad only logs.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Both language branches grant the same 300 coins and play the same sound; only the
            // message text differs.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                if (GameData.UserLanguage == "CN")
                {
                    messageBox.ShowRewardBox("获得金币300！");
                    SE_AudioPlayer.PlayOneShot(SE_CostMoney);
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 300);
                }
                else
                {
                    messageBox.ShowRewardBox("獲得金幣300！");
                    SE_AudioPlayer.PlayOneShot(SE_CostMoney);
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 300);
                }
                SetMoney();

                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Always shows the total saved in PlayerPrefs, so it is called after every change to the
    /// stored coins.
    /// </summary>
    void SetMoney()
    {
        // Toggling the object re-runs its enable logic before the new total is written.
        Money.SetActive(false);
        Money.SetActive(true);
        Money.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money", 0);
    }
    void GoADS()
    {
        ifCanShowAD = true;
        // With ads not removed, every fourth screen tries an interstitial, for example counts 4
        // and 8; if one is actually shown, the reward button is skipped below.
        if (PlayerPrefs.GetInt("RemoveADS", 0) == 0 && CurAdTimes%4 == 0) //廣告接續顯示
        {
            Debug.Log("[[ ◎◎◎◎ ShowUnityADS ◎◎◎◎ ]]");
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                ifCanShowAD = false;
            }
        }
        if (PlayerPrefs.GetInt("InReview") == 0)
        {
            // When InReview is 0, even counts with no interstitial shown offer the reward button,
            // for example count 6; at count 8 the button appears only if no ad was ready.
            if (ifCanShowAD && CurAdTimes % 2 == 0) //廣告贊助直接顯示
            {
                RewardButton.SetActive(true);
                print("[[ ◎◎◎◎ ShowReward ◎◎◎◎ ]]");
            }
            if (PlayerPrefs.GetInt("IfGoReview301", 0) == 0) //評論start顯示
            {
                // The rating prompt appears when the count is one short of a multiple of 8, for
                // example counts 7, 15 and 23, until the player taps yes.
                if ((CurAdTimes+1) % 8 == 0 )
                {
                    YesNoView.SetActive(true);
                }
            }
        }
    }
}
