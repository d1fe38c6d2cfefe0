using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one ten-word spelling round (拼字玩法): the meaning is shown, the word's letters are shuffled
/// onto buttons, and the round ends with the results page.
/// </summary>
public class Main_Game02 : MonoBehaviour {

    //單字組資料
    VocabularyData QuestionData = new VocabularyData();

    /// <summary>
    /// Only Question lets the clock run and accepts letters.
    /// </summary>
    public Process MyProcess;

    /// <summary>
    /// Holds the 1-based number of the word on screen once QuestionSet has run, so AnsCorrect is
    /// indexed with QuestionProgress - 1.
    /// </summary>
    private int QuestionProgress = 0;
    private string SpellWord;//正確拼法
    private string InputWord;//目前拼出的字母

    /// <summary>
    /// Set to -1 for a wrong or timed-out word; otherwise what AnsResultData.AnswerCheck returned.
    /// </summary>
    private int AnsResult;

    public GameObject Blackboard;
    public Text Question;
    public Text Description;
    public Text QuestionCountText;
    public Text SpellText;

    public Image TimeBar;
    public Text TimeText;
    public UINumber ScoreNumber;
    // The same clock as Main_Game01: 10 units at 1.25 a second, the scale AnswerCheck scores on.
    private float TimeRate = 1.25f;//倒數速度
    private float MaxTime = 10;//每題作答時間
    private float NowTime = 10;//剩餘作答時間

    //字母按鈕
    public GameObject SpellBtnPrefab;
    public GameObject SpellArea;
    private List<UI_SpellButton> SpellBtns = new List<UI_SpellButton>();

    //回答結果面板
    public GameObject CorrectAnswerObj;
    public Text CorrectAnswerText;
    public UINumber AddScoreNumber;
    public GameObject UI_Correct;
    public GameObject UI_Wrong;

    //遊戲結束面板
    public GameObject UIFinish;

    //結算畫面物件
    public UI_ResultPage ResultPageObj;

    // 各項音效聲音資源
    public AudioClip SE_Countdown, SE_OK, SE_AnswerCorrect, SE_AnswerWrong, SE_EndGame;
    public AudioClip BG_NormalGame, BG_CustomGame, BG_MissionGame;

    public AudioSource SE_AudioPlayer,//音效
        BG_AudioPlayer, //背景音樂
        Voice_AudioPlayer;//單字讀音

    public Text WordReviewTitle;

    public GameObject Count3, Count2, Count1, GameStartShow;

    public Image NewBG;

    void Start () {

        // BGImageSet also loads the round's words, so it has to run before InScene calls
        // QuestionSet.
        BGImageSet();
        AudioPlayerSet();
        MusicSet();
        if (GameData.UserLanguage == "CN")
        {
            WordReviewTitle.text = "本次单字一览";
        }
        else
        {
            WordReviewTitle.text = "本次單字一覽";
        }

        // AnsResultData is static and keeps values from the last round.
        AnsResultData.ResetData();

        // The result page reads this same VocabularyData object, so it sees the words loaded
        // above.
        ResultPageObj.QuestionData = QuestionData;
        ScoreNumber.SetNumber(0);

        StartCoroutine(InScene());
    }

    void Update () {

        if (MyProcess == Process.Question)
        {
            // At 1.25 units a second, the 10 units last 8 seconds. The clock stands still outside
            // Question.
            NowTime -= Time.deltaTime * TimeRate;

            // A timeout is judged as a wrong spelling; AnswerCheck moves the state to wait.
            if (NowTime < 0)//如果時間到了
            {
                // Clamped so the bar and text stop at 0.0 instead of going negative.
                NowTime = 0;
                AnswerCheck(false);//以答錯處理
            }

            TimeBarSet();
        }
    }//Update end

    IEnumerator InScene()
    {
        // The first word is laid out before the fade, so it is ready behind the countdown.
        QuestionSet();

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
        yield return new WaitForSeconds(0.6f);

        BG_AudioPlayer.Play();
        BlackBoardIN();
        yield return new WaitForSeconds(0.2f);
        GameStartShow.SetActive(false);
        // Answering opens 3.4 seconds after the scene starts: 0.2 + 0.6 + three counts of 0.8 +
        // 0.2.
        MyProcess = Process.Question;
    }//InScene end

    /// <summary>
    /// Adds the tapped button's letter; the word is judged once it has as many letters as the answer.
    /// </summary>
    void OnSpellBtn(UI_SpellButton Btn)
    {
        // Taps during the countdown, a result or a board change are ignored.
        if (MyProcess == Process.Question)//如果能回答
        {
            SE_AudioPlayer.PlayOneShot(SE_OK);
            InputWord += Btn.Alphabet.text;
            SpellText.text = InputWord;
            // A used letter's button is hidden, so each button adds its letter only once.
            Btn.gameObject.SetActive(false);

            // There is one button per letter, so the word is judged once every button is used. For
            // example, "cat" tapped as t, c, a gives "tca" and counts as wrong.
            if (InputWord.Length >= SpellWord.Length)
            {
                AnswerCheck(InputWord == SpellWord);
            }
        }
    }//OnSpellBtn end

    void AnswerCheck(bool IsRight)
    {
        // Setting wait first keeps Update and the buttons from judging the same word twice.
        MyProcess = Process.wait;

        if (IsRight)//回答正確
        {
            // The score depends on the time left, so it is read before anything resets NowTime.
            AnsResult = AnsResultData.AnswerCheck(NowTime);
        }
        else//回答錯誤
        {
            AnsResult = -1;
        }

        // The total animates to its new value even after a wrong word.
        ScoreNumber.NumberTo(0.5f, AnsResultData.score);

        // A 0 from AnsResultData.AnswerCheck is recorded as not correct, the same as -1.
        if (AnsResult > 0)
        {
            // QuestionSet has already moved QuestionProgress on, so word 1 is slot 0. AnsCorrect
            // needs at least 10 slots.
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
        if (AnsResult > 0)
        {
            AddScoreNumber.SetNumber("+" + AnsResultData.AnsScore);
            UI_Correct.SetActive(true);
            SE_AudioPlayer.PlayOneShot(SE_AnswerCorrect);
        }
        else
        {
            CorrectAnswerObj.SetActive(true);
            UI_Wrong.SetActive(true);
            SE_AudioPlayer.PlayOneShot(SE_AnswerWrong);
        }
        Description.gameObject.SetActive(true);
        // The result stays up for 1.3 seconds in all, with the word's voice playing after 0.3.
        yield return new WaitForSeconds(0.3f);
        PlayVoice();
        yield return new WaitForSeconds(1f);

        UI_Correct.SetActive(false);
        UI_Wrong.SetActive(false);
        CorrectAnswerObj.SetActive(false);

        // QuestionProgress counts the words shown, so the round ends after the tenth.
        if (QuestionProgress < 10)//還有題目
        {
            StartCoroutine(QuestionResetShow());
        }
        else//題目全部答完
        {
            StartCoroutine(QuestionToResult());
        }
    }//AnswerResultShow end

    /// <summary>
    /// Shows the meaning of word QuestionProgress and its shuffled letters, then moves to the next
    /// word and resets the clock.
    /// </summary>
    void QuestionSet()
    {
        // Shows "1 /10" for the first word, because the count is moved on only further down.
        QuestionCountText.text = (QuestionProgress + 1) + " /10";

        // Each list needs an entry at indices 0 to 9.
        SpellWord = QuestionData.EnglishList[QuestionProgress];
        Question.text = QuestionData.ChineseList[QuestionProgress];
        Description.text = QuestionData.DescriptionList[QuestionProgress];
        Description.gameObject.SetActive(false);
        CorrectAnswerText.text = SpellWord;
        InputWord = "";
        SpellText.text = "";

        foreach (UI_SpellButton Btn in SpellBtns)
        {
            Destroy(Btn.gameObject);
        }
        SpellBtns.Clear();

        // A repeated letter gets its own button. Because the answer is compared as text, either
        // copy can go in either place.
        List<char> Letters = RandomTool.RandomArrayContent(new List<char>(SpellWord));
        for (int i = 0; i < Letters.Count; i++)
        {
            GameObject NewBtn = Instantiate(SpellBtnPrefab);
            NewBtn.transform.SetParent(SpellArea.transform, false);
            // Seven buttons a row, 100 apart.
            NewBtn.transform.localPosition = new Vector3(-300 + 100 * (i % 7), -100 * (i / 7), 0);
            UI_SpellButton SpellBtn = NewBtn.GetComponent<UI_SpellButton>();
            SpellBtn.Alphabet.text = "" + Letters[i];
            SpellBtn.OnStageBtn += OnSpellBtn;
            SpellBtns.Add(SpellBtn);
        }

        QuestionProgress++;//顯示題目進度+1

        //重置作答時間
        NowTime = MaxTime;
        // The bar shows full before the board comes back in.
        TimeBarSet();
    }//QuestionSet end

    IEnumerator QuestionResetShow()
    {
        // The new word is set while the board is off screen.
        BlackBoardOUT();
        yield return new WaitForSeconds(0.2f);
        QuestionSet();
        yield return new WaitForSeconds(0.2f);
        BlackBoardIN();
        yield return new WaitForSeconds(0.3f);
        // Answering reopens 0.7 seconds after the board starts to leave.
        MyProcess = Process.Question;
    }//QuestionResetShow end

    void TimeBarSet()
    {
        // One decimal place, for example 7.3.
        TimeText.text = NowTime.ToString("0.0");
        TimeBar.fillAmount = NowTime / MaxTime;
    }//TimeBarSet end

    void PlayVoice()
    {
        // The clip is found by the word itself under Sound/Voice. A word without a clip plays no
        // voice.
        AudioClip SE = (AudioClip)Resources.Load("Sound/Voice/" + SpellWord);

        if (SE != null)
        {
            Voice_AudioPlayer.PlayOneShot(SE);
        }
    }//PlayVoice end

    IEnumerator QuestionToResult()
    {
        SE_AudioPlayer.PlayOneShot(SE_EndGame);
        UIFinish.SetActive(true);
        BG_AudioPlayer.Stop();
        yield return new WaitForSeconds(0.7f);
        ResultPageObj.Show();
    }//QuestionToResult end

    void AudioPlayerSet()
    {
        // A missing key counts as on, because the default value is 1.
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0)//如果背景音樂沒開
        {
            BG_AudioPlayer.volume = 0;
        }
        else
        {
            // Music plays at 0.6, below the effects and voice at 1.
            BG_AudioPlayer.volume = 0.6f;
        }//背景音樂設置

        if (PlayerPrefs.GetInt("setting_SE", 1) == 0)//如果音效沒開
        {
            SE_AudioPlayer.volume = 0;
        }
        else
        {
            SE_AudioPlayer.volume = 1f;
        }//音效設置

        if (PlayerPrefs.GetInt("setting_OS", 1) == 0)//如果語音沒開
        {
            Voice_AudioPlayer.volume = 0;
        }
        else
        {
            Voice_AudioPlayer.volume = 1f;
        }//語音設置
    }//AudioPlayerSet end

    /// <summary>
    /// Chapters 0 to 6 load a map stage, 7 the word book, 8 the mistakes list and 9 a mission.
    /// </summary>
    void BGImageSet()
    {
        // A chapter outside 0 to 9 sets no background and loads no words.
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
            case 7://自訂單字
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/Library");
                QuestionData.LoadData_CustomWord();
                break;
            case 8://錯誤單字
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/Library");
                QuestionData.LoadData_WrongWord();
                break;
            case 9://任務
                NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/BG_Mission");
                QuestionData.LoadData_mission(GameData.Stage);
                break;
        }
    }//BGImageSet end

    void MusicSet()
    {
        if (GameData.Chapter == 9)//如果是任務
        {
            BG_AudioPlayer.clip = BG_MissionGame;
        }
        else if (GameData.Chapter == 7 || GameData.Chapter == 8)
        {
            // The word-book and mistakes rounds share one track.
            BG_AudioPlayer.clip = BG_CustomGame;
        }
        else
        {
            BG_AudioPlayer.clip = BG_NormalGame;
        }
    }//MusicSet end

    void BlackBoardIN()
    {
        // y 400 is the board's place in view. BlackBoardOUT sends it to 690, and each move takes
        // 0.3 seconds.
        iTween.MoveTo(Blackboard, new Vector2(0, 400), 0.3f);
    }

    void BlackBoardOUT()
    {
        iTween.MoveTo(Blackboard, new Vector2(0, 690), 0.3f);
    }

    public enum Process
    {
        /// <summary>
        /// Ready is MyProcess's starting value, so no answer is accepted until InScene ends.
        /// </summary>
        Ready,//準備
        Question,//出題與回答
        wait//等待結果
    }//Enum
}
