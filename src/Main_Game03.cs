/*
 * Runs a timed vocabulary quiz: after a fade-in and camera zoom, each round shows an English word
 * and four Chinese choices, and a countdown drains in Update while MyProcess is Question.
 * AnswerCheck is reached from a button or a timeout. It switches to wait, grades the answer, and
 * starts AnswerResultShow, which plays a cat reaction and then ends the run, shows a break, loads
 * the next word set or deals the next question. QuestionSet reads the loaded VocabularyData
 * through the QuestionNum and WrongDataId indexes, which LevelUp resets when it loads a new set.
 * After a game over the run can resume through Continue, either directly or after a finished
 * rewarded ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Parse;
using UnityEngine.SceneManagement;
public class Main_Game03 : MonoBehaviour
{
	//-----------
    public Text LevelNum;
    public Camera MainCamera;
    //-----------
    public enum Process
    {
        Ready,
        Question,
        wait
    }
    /// <summary>
    /// Gates the countdown in Update and the answer buttons: only Question counts down and accepts
    /// input, and wait holds during result, transition and exit animations. The field starts at
    /// Ready until InScene or QuestionResetShow sets Question.
    /// </summary>
    public Process MyProcess;
    /// <summary>
    /// LevelUp steps this pair as sub-level 1 to 5 inside level 1 to 6, wrapping back to level 1.
    /// </summary>
    private int QuestDataLevel = 1;
    private int QuestDataSubLevel = 1;
    /// <summary>
    /// Index of the next question in the current set's lists; QuestionSet advances it and LevelUp
    /// resets it to 0.
    /// </summary>
    private int QuestionNum;
    /// <summary>
    /// Count of questions dealt in the whole run, used as the score and for the break and level-up
    /// checks; Continue does not reset it.
    /// </summary>
    private int QuestionProgress;
    /// <summary>
    /// Index into OtherChineseList; it advances by three per question, one for each wrong choice.
    /// </summary>
    private int WrongDataId;

    /// <summary>
    /// Slot 0 to 3 that holds the correct translation for the current question.
    /// </summary>
    private int AnswerId;
    private int selectId;
    /// <summary>
    /// -1 means wrong or timed out; 1 to 3 pick the Good, Great or Perfect reaction in
    /// CatActionSet.
    /// </summary>
    private int AnsResult;

    public Tool_iTween CurtainL;
    public Tool_iTween CurtainR;

    public GameObject Blackboard;
    private VocabularyData QuestionData = new VocabularyData();

    private string Voicestring;
    public Text Question;        //當前題目
    public Text Description;    //當前題目的解釋

    /// <summary>
    /// Index of the one active cat pose in Cats: 0 idle, 1 to 3 wrong, 4 to 6 correct, 7 unsure, so
    /// Cats needs at least eight entries.
    /// </summary>
    private int NowCatId;
    public GameObject[] Cats;
    public Text CatDialogText;
    /// <summary>
    /// Filled once by LoadCatDialogue; each list must hold at least one line before CatActionSet
    /// picks from it.
    /// </summary>
    private List<string> CatPerfectDialogue = new List<string>();
    private List<string> CatGreatDialogue = new List<string>();
    private List<string> CatGoodDialogue = new List<string>();
    private List<string> CatWrongDialogue = new List<string>();

    /// <summary>
    /// Scales the countdown speed: the 7 s budget drains in about 7 / 1.2 ≈ 5.8 real seconds.
    /// </summary>
    private float TimeRate = 1.2f;
    private float MaxTime = 7f;
    private float NowTime = 7f;
    public Image TimeBar;
    public Sprite[] TimeBarSprite;
    public Text TimeText;

    public Button[] AnswerBtn;
    public Text[] AnswerText;

    public Tool_iTween UI_Correct;
    public Tool_iTween UI_Wrong;

    public AudioClip SE_Curtain;
    public AudioClip SE_Countdown;
    public AudioClip SE_OK;
    public AudioClip SE_LVup;
    public AudioClip SE_AnswerCorrect;
    public AudioClip SE_AnswerWrong;
    public AudioClip SE_EndGame;
    public AudioClip SE_NoTime;
    public AudioClip SE_Flip;
    /// <summary>
    /// Latch so the low-time warning plays only once per question; AnswerCheck clears it.
    /// </summary>
    private bool isPlayNoTime;
    public AudioClip SE_BreakTime;
    public AudioClip SE_GameOver;
    public AudioSource SE_AudioPlayer;
    public AudioSource BG_AudioPlayer;
    public AudioSource Voice_AudioPlayer;

    //-----------
    public GameObject Count3;
    public GameObject Count2;
    public GameObject Count1;
    public AudioClip HitLo;
    public Image Black;
    public GameObject Cat;

    public GameObject GameOverView;
    public Text GameOverViewNumber;
    public Text BreakTimeViewNumber;
    public GameObject BreakTimeView;
    public GameObject Particle;
    public GameObject NewRecord;

    /// <summary>
    /// Counts game overs in this scene; ShowGameOver raises it and uses it to set the chances text.
    /// </summary>
    private int ContinueTimes = 0;
    public GameObject ContinueButton, ContinueTextTW, ContinueTextCN;
    public Text GameOverText1;

    /// <summary>
    /// Tells Continue that ShowGameOver stopped the music; resuming from a break leaves the music
    /// playing.
    /// </summary>
    private bool ifFromGameOver = false;

    public GameObject ScoreBoard;


    public Text Chance;
    //---------------------
    private void Start()
    {
        Application.targetFrameRate = 60;
        QuestionNum = 0;
        // The first set must be loaded before StartShow reaches InScene, which deals the first
        // question.
        QuestionData.LoadChallengeData(QuestDataLevel, QuestDataSubLevel);
        AudioPlayerSet();
        // LanguageSet also loads the cat dialogue, so it has to run before any reaction can be
        // shown.
        LanguageSet();
        AnsResultData.ResetData();
        // Started by name; the intro chain continues through CameraAnimation and InScene.
        StartCoroutine("StartShow");
    }

    private void Update()
    {


        switch (MyProcess)
        {
            case Process.Question:
                //----------------update倒數時間
                NowTime -= Time.deltaTime * TimeRate;
                // A timeout submits -1, which never matches AnswerId (0 to 3), so it grades as
                // wrong; AnswerCheck switches to wait, so this fires once.
                if (NowTime < 0)
                {
                    NowTime = 0f; //強制答錯
                    AnswerCheck(-1);
                }
                else if (NowTime < 3 && isPlayNoTime == false)
                {
                    isPlayNoTime = true;
                    SE_AudioPlayer.PlayOneShot(SE_NoTime); //快超時了。。。
                    CatActionSet(-2); //貓貓快沒反應
                }
                //----------------倒數時間計算
                TimeBarSet();
                break;
        }


     
    }

    public void showRewardADS()
    {
        // If the placement is not ready, nothing is shown and the game-over view stays open.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);

           

        }
    }
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // A wrong answer skips the progress checks in AnswerResultShow, so when the missed
                // question was a tenth one the next set is loaded here first. Otherwise Continue
                // deals the following question of the current set. Skipped and Failed results
                // leave the game-over view up.
                if(QuestionProgress % 10 == 0)
                {
                    LevelUp();
                }
                Continue();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }


    //----------------------------判斷玩家答題結果
    void AnswerCheck(int InputId)
    {
        // Switching to wait first stops the countdown and blocks further button presses while the
        // result plays.
        MyProcess = Process.wait;
        if (isPlayNoTime == true)
        {
            isPlayNoTime = false;
            // Stop ends every sound on this source, which cuts off the low-time warning.
            SE_AudioPlayer.Stop();
        }
        selectId = InputId;
        // A timeout passes -1, which has no button to animate.
        if (selectId >= 0) //輸入值大於0，則播放按鈕動畫
        {
            StartCoroutine(ButtonAni(InputId));
        }
        if (selectId == AnswerId)
        {
            // The remaining NowTime decides how good a correct answer is graded.
            AnsResult = AnsResultData.AnswerCheck(NowTime); //回傳值分為Perfect，Great，Good，Wrong
        }
        else
        {
            AnsResult = -1;
        }

        StartCoroutine(AnswerResultShow());
    }
    //----------------------------依據答題結果(正確率)來撥放音效並且進行相關讀取關卡問題的措施
    IEnumerator AnswerResultShow() //答題結果
    {
        switch (AnsResult)
        {
            // Covers -1 and any value outside 1 to 3.
            default: //答題結果為-1
                UI_Wrong.gameObject.SetActive(true);
                Description.gameObject.SetActive(true);
                CatActionSet(0); //貓貓負面反應

                yield return new WaitForSeconds(0.1f);
                Voice_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_ChallengeNo"));
                SE_AudioPlayer.PlayOneShot(SE_AnswerWrong);
                yield return new WaitForSeconds(0.8f);
                // The cards are turned face down before the next question's texts are written into
                // them.
                FlipToBack(); //題目反轉
                yield return new WaitForSeconds(0.3f);
                UI_Wrong.ColorTo(new Color(1,1,1,0),0.3f); //結果隱藏
                UI_Wrong.ScaleTo(false,new Vector3(0,0,0),0.3f);
                yield return new WaitForSeconds(0.3f);
                UI_Wrong.gameObject.SetActive(false);
                break;

            case 1:
            case 2:
            case 3:
                UI_Correct.gameObject.SetActive(true);
                Description.gameObject.SetActive(true);
                CatActionSet(AnsResult); //貓貓正面反應
                SE_AudioPlayer.PlayOneShot(SE_AnswerCorrect);
                yield return new WaitForSeconds(0.8f);
                FlipToBack(); //題目反轉
                yield return new WaitForSeconds(0.3f);
                UI_Correct.ColorTo(new Color(1, 1, 1, 0), 0.3f); //結果隱藏
                UI_Correct.ScaleTo(false, new Vector3(0, 0, 0), 0.3f);
                yield return new WaitForSeconds(0.3f);
                UI_Correct.gameObject.SetActive(false);
                break;
        }

        // The checks run in this order because every multiple of 20 is also a multiple of 10. At
        // progress 20 the break view opens and the next set loads, but play waits for Continue; at
        // 10 the next set loads and play resumes at once; at 15 the next question is dealt.
        if (AnsResult < 0)
        {           
            StartCoroutine(QuestionToResult());

        }
        else if (QuestionProgress % 20 == 0)
        {            

            ShowBreakTime();
            print("休息時間");

            print("本階段題目用完，讀取下階題目");
            LevelUp();

        }
        else if (QuestionProgress % 10 == 0)
        {

            print("本階段題目用完，讀取下階題目");
            LevelUp();
            Continue();


        }
        else
        {
            StartCoroutine(QuestionResetShow());
            
        }


    }

    /// <summary>
    /// Closes the curtains over the board, then opens the game-over view.
    /// </summary>
    IEnumerator QuestionToResult()
    {
        yield return new WaitForSeconds(0.1f);
        //破關音效
        SE_AudioPlayer.PlayOneShot(SE_EndGame);


        yield return new WaitForSeconds(0.1f);
        SE_AudioPlayer.PlayOneShot(SE_Curtain);
        // The Form modes close the curtains; Continue uses the To modes to open them again.
        CurtainL.MoveTo(CurtainL.MoveSetMode.Form, 0.5f, iTween.EaseType.easeOutBack);
        CurtainR.MoveTo(CurtainR.MoveSetMode.Form, 0.5f, iTween.EaseType.easeOutBack);
        CurtainL.ScaleTo(false, CurtainL.ScaleSetMode.Form, 0.7f, iTween.EaseType.easeOutBack);
        CurtainR.ScaleTo(false, CurtainR.ScaleSetMode.Form, 0.7f, iTween.EaseType.easeOutBack); //黑布遮住
        yield return new WaitForSeconds(0.3f);

        ShowGameOver();
    }

    private void ShowGameOver()
    {

        GameOverView.SetActive(true);
        BG_AudioPlayer.Stop();
        SE_AudioPlayer.PlayOneShot(SE_GameOver);

        ContinueTimes += 1;

        // LimitLevel keeps the best progress across sessions; NewRecord shows only when the stored
        // value is beaten.
        if(QuestionProgress > PlayerPrefs.GetInt("LimitLevel",0))
        {
            PlayerPrefs.SetInt("LimitLevel", QuestionProgress);
            NewRecord.SetActive(true);
        }



        // The first game over reports 3 chances, the third reports 1, and from the fourth on the
        // continue button is hidden.
        if (ContinueTimes == 1)
        {
            Debug.Log("ContinueTimes=" + ContinueTimes);
            Chance.text = " 3 Chances Left";
        }
        else if (ContinueTimes == 2)
        {
            Debug.Log("ContinueTimes=" + ContinueTimes);
            Chance.text = " 2 Chances Left";
        }
        else if (ContinueTimes == 3)
        {
            Debug.Log("ContinueTimes=" + ContinueTimes);
            Chance.text = " 1 Chances Left";
        }
  
        else
        {
            ContinueButton.SetActive(false);
        }

        GameOverViewNumber.text = QuestionProgress.ToString();

        ifFromGameOver = true;
    }

    /// <summary>
    /// Hides both overlay views and reopens the curtains while QuestionResetShow deals the next
    /// question. The missed question is not repeated, because QuestionSet already advanced
    /// QuestionNum when it was dealt.
    /// </summary>
    public void Continue()
    {

        GameOverView.SetActive(false);
        BreakTimeView.SetActive(false);
        // Only restarts the music that ShowGameOver stopped.
        if (ifFromGameOver)
        {
            BG_AudioPlayer.Play();
            ifFromGameOver = false;
        }
       
        StartCoroutine(QuestionResetShow());
        SE_AudioPlayer.PlayOneShot(SE_Curtain);
        CurtainL.MoveTo(CurtainL.MoveSetMode.To, 0.5f, iTween.EaseType.easeOutBack);
        CurtainR.MoveTo(CurtainR.MoveSetMode.To, 0.5f, iTween.EaseType.easeOutBack);
        CurtainL.ScaleTo(false, CurtainL.ScaleSetMode.To, 0.7f, iTween.EaseType.easeOutBack);
        CurtainR.ScaleTo(false, CurtainR.ScaleSetMode.To, 0.7f, iTween.EaseType.easeOutBack);
 
        
    }

    /// <summary>
    /// Writes the current question into the board and the four cards, then advances the indexes.
    /// Random.Range(0, 4) gives 0 to 3. For example, with AnswerId 2 the wrong choices go to slots
    /// 3, 0 and 1 (2+1, 2+2−4, 2+3−4), taking OtherChineseList[WrongDataId], then +1, then +2.
    /// </summary>
    void QuestionSet()
    {
        Description.text = QuestionData.DescriptionList[QuestionNum];
        // The explanation stays hidden until AnswerResultShow reveals it.
        Description.gameObject.SetActive(false);
        Voicestring = QuestionData.EnglishList[QuestionNum];
        Question.text = QuestionData.EnglishList[QuestionNum];
        AnswerId = Random.Range(0, 4);
        AnswerText[AnswerId].text = QuestionData.ChineseList[QuestionNum];
        for (int i = 1; i < 4; i++)
        {
            int AnswerChangeId = AnswerId + i;
            if (AnswerChangeId >= 4)
            {
                AnswerChangeId -= 4;
            }
            AnswerText[AnswerChangeId].text = QuestionData.OtherChineseList[WrongDataId];
            WrongDataId += 1;
        }
        // Incremented here, so LevelNum shows the count including the question now on screen.
        QuestionProgress += 1;
        QuestionNum += 1;

        //---------------
        NowTime = MaxTime;
        TimeBarSet();
    }

    /// <summary>
    /// Moves the board off screen and waits 0.2 s so the texts change out of view. It then updates
    /// the counter, slides the board in, turns the cards up, plays the voice, and sets Question
    /// last so the timer does not run during the animation.
    /// </summary>
    IEnumerator QuestionResetShow()
    {

      
        CatActionSet(-1);
        BlackBoardOUT();
        yield return new WaitForSeconds(0.2f);

        QuestionSet();

        iTween.ScaleTo(LevelNum.gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.2f);
        LevelNum.text = QuestionProgress.ToString();

        Particle.SetActive(true);
        SE_AudioPlayer.PlayOneShot(SE_LVup);
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(LevelNum.gameObject, new Vector3(1f, 1f, 1f), 0.1f);

        BlackBoardIN();
        yield return new WaitForSeconds(0.1f);
        FlipToFront();
        yield return new WaitForSeconds(0.1f);
        PlayVoice();

        MyProcess = Process.Question;
    }

    //-- _--_--_-SHOW休息時間 
    private void ShowBreakTime()
    {
        BreakTimeView.SetActive(true);

        SE_AudioPlayer.PlayOneShot(SE_BreakTime);
        BreakTimeViewNumber.text = QuestionProgress.ToString();
        
    }

    //-_-_-_-_--_-_-_-_-按下按鈕
    public void OnAnswerBtn(int Id)
    {

        if (MyProcess == Process.Question)
        {
           
            AnswerCheck(Id);
            // Played after AnswerCheck, which stops the low-time warning on the same source.
            SE_AudioPlayer.PlayOneShot(SE_OK);
        }
    }

    //----------------------------讀取回饋文本框
    public void LoadCatDialogue()
    {
        TextAsset Data = (TextAsset)Resources.Load("ETCData/CatDialogue_Game", typeof(TextAsset));
        if (Data != null)
        {
            string TextData = Data.text;
            string[] TextData2 = TextData.Split('\n');
            if (TextData2.Length >= 8)
            {
                if (GameData.UserLanguage == "CN")
                {
                    // AddRange appends, so each call adds another copy of the phrases; Start calls
                    // it once through LanguageSet.
                    CatPerfectDialogue.AddRange(TextData2[4].Split('\t'));
                    CatGreatDialogue.AddRange(TextData2[5].Split('\t'));
                    CatGoodDialogue.AddRange(TextData2[6].Split('\t'));
                    CatWrongDialogue.AddRange(TextData2[7].Split('\t'));
                }
                else
                {
                    CatPerfectDialogue.AddRange(TextData2[0].Split('\t'));
                    CatGreatDialogue.AddRange(TextData2[1].Split('\t'));
                    CatGoodDialogue.AddRange(TextData2[2].Split('\t'));
                    CatWrongDialogue.AddRange(TextData2[3].Split('\t'));
                }
            }
        }
    }
    //---------------------------貓貓動作 --0 負面 / 1~3 正面
    void CatActionSet(int ActionMode)
    {
        // -2 is the low-time pose 7, and -1 returns to idle pose 0 and shrinks the dialogue bubble
        // to zero scale.
        if (ActionMode == -2)
        {
            if (NowCatId >= 0)
            {
                Cats[NowCatId].SetActive(false);
                Cats[7].SetActive(true); //不確定答案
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
                iTween.ScaleTo(CatDialogText.transform.parent.gameObject, new Vector3(0, 0, 0), 0.3f);
            }
        }
        else if (ActionMode == 0)
        {
            CatDialogText.transform.parent.gameObject.SetActive(false);
            // Random.Range with ints excludes the maximum, so this picks a wrong pose 1 to 3.
            int NewCatId = Random.Range(1, 4); // control random number in range 1~3 (wrong)
            Cats[NowCatId].SetActive(false);
            Cats[NewCatId].SetActive(true); //random cat
            NowCatId = NewCatId;
            CatDialogText.text = CatWrongDialogue[Random.Range(0, CatWrongDialogue.Count)];
            CatDialogText.transform.parent.gameObject.SetActive(true); //cat display
        }
        else
        {
            CatDialogText.transform.parent.gameObject.SetActive(false);
            // Picks a correct pose 4 to 6.
            int NewCatId = Random.Range(4, 7);
            Cats[NowCatId].SetActive(false);
            Cats[NewCatId].SetActive(true);
            NowCatId = NewCatId;
            // 1 shows Good, 2 shows Great, and any other positive value shows Perfect.
            if (ActionMode == 1)
            {
                CatDialogText.text = CatGoodDialogue[Random.Range(0, CatGoodDialogue.Count)];
            }
            else if (ActionMode == 2)
            {
                CatDialogText.text = CatGreatDialogue[Random.Range(0, CatGreatDialogue.Count)];
            }
            else
            {
                CatDialogText.text = CatPerfectDialogue[Random.Range(0, CatPerfectDialogue.Count)];
            }
            CatDialogText.transform.parent.gameObject.SetActive(true);
        }
    }
    //---------------------------音源設定
    void AudioPlayerSet()
    {
        // Each setting defaults to 1 (on); a stored 0 mutes that source, and music plays at 0.7
        // when on.
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0)
        {
            BG_AudioPlayer.volume = 0;
        }
        else
        {
            BG_AudioPlayer.volume = 0.7f;
        }
        if (PlayerPrefs.GetInt("setting_SE", 1) == 0)
        {
            SE_AudioPlayer.volume = 0;
        }
        else
        {
            SE_AudioPlayer.volume = 1f;
        }
        if (PlayerPrefs.GetInt("setting_OS", 1) == 0)
        {
            Voice_AudioPlayer.volume = 0;
        }
        else
        {
            Voice_AudioPlayer.volume = 1f;
        }
    }
    //---------------------------語言設定
    void LanguageSet()
    {
        LoadCatDialogue();
        // CN swaps in the simplified continue label and game-over caption; other languages keep
        // the scene's labels and use the traditional caption.
        if (GameData.UserLanguage == "CN")
        {
            ContinueTextCN.SetActive(true);
            ContinueTextTW.SetActive(false);
            GameOverText1.text ="完成关卡数";
        }
        else
        {
            GameOverText1.text = "完成關卡數";
        }
    }
    //---------------------------關卡升級
    void LevelUp()
    {
        // For example, level 2 sub 5 becomes level 3 sub 1, and level 6 sub 5 passes level 7 and
        // wraps back to level 1 sub 1, so thirty sets cycle.
        QuestDataSubLevel += 1;
        if (QuestDataSubLevel == 6)
        {
            QuestDataLevel += 1;
            QuestDataSubLevel = 1;
        }
        if (QuestDataLevel == 7)
        {
            QuestDataLevel = 1;
        }
        // Both indexes restart because the new set's lists are read from the beginning.
        QuestionNum = 0;
        WrongDataId = 0;
        QuestionData.LoadChallengeData(QuestDataLevel, QuestDataSubLevel);
    }
    //----------------------------計時條
    void TimeBarSet()
    {
        // TimeBarSprite needs four entries; for example, NowTime 3.5 picks sprite 1 and fills 3.5
        // / 7 = 0.5 of the bar.
        if (NowTime <= 1.5f) //<=1.5s
        {
            TimeBar.sprite = TimeBarSprite[3];
        }
        else if (NowTime <= 3.0f) //<=3s
        {
            TimeBar.sprite = TimeBarSprite[2];
        }
        else if (NowTime <= 5.0f) //<=5s
        {
            TimeBar.sprite = TimeBarSprite[1];
        }
        else //>5s
        {
            TimeBar.sprite = TimeBarSprite[0];
        }
        TimeText.text = NowTime.ToString("0.0");
        TimeBar.fillAmount = NowTime / MaxTime;
    }

    //-----------------------播放發音檔
    bool PlayVoice()
    {
        // The clip is looked up by the English word itself under Sound/Voice; returns false when
        // no such clip exists.
        AudioClip NowAudioClip = (AudioClip)Resources.Load("Sound/Voice/" + Voicestring);
        if (NowAudioClip != null)
        {
            Voice_AudioPlayer.PlayOneShot(NowAudioClip);
            return true;
        }
        return false;
    }

    void OnApplicationPause(bool paused)
    {
        // Only a running question is cut short; a question not yet open keeps its full time.
        if (paused && MyProcess == Process.Question && NowTime > 0.1f)
        {
            // Leaves 0.1 s so that, after resuming, Update runs out the time and grades the
            // question as wrong.
            NowTime = 0.1f;
        }

    }

    //----------camera zoom in
    IEnumerator StartShow()
    {
   
        SE_AudioPlayer.PlayOneShot(HitLo);
        yield return new WaitForSeconds(0.1f);
        Black.color = new Color(1f, 1f, 1f, 1f);
        // The black overlay fades over 2 s, ignoring the time scale, and is disabled shortly
        // before the fade ends.
        Black.CrossFadeAlpha(0f, 2f, true);
        yield return new WaitForSeconds(1.7f);
        Black.gameObject.SetActive(false);
    
        // CameraAnimation repeats until it cancels itself.
        InvokeRepeating("CameraAnimation", 0.0f, 0.01f);

    }
    void CameraAnimation()
    {
        // Position and size step independently, and only the size reaching 563 ends the zoom; each
        // call adds 7.4 to the size and lowers y by 4 while y is above 0.
        if (MainCamera.transform.localPosition.y > 0)
        {
            MainCamera.transform.localPosition -= new Vector3(0.0f, 4.0f, 0);
        }

        if (MainCamera.orthographicSize < 563f)
        {
            MainCamera.orthographicSize += 7.4f;
        }

        else
        {
            CancelInvoke("CameraAnimation");
            Cat.SetActive(true);


            StartCoroutine(InScene());
        }
    }

    IEnumerator InScene()
    {
        // The first question is dealt behind the countdown, so the cards are ready when the board
        // slides in.
        QuestionSet();

        yield return new WaitForSeconds(0.5f);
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
        SE_AudioPlayer.PlayOneShot(SE_Curtain);

        yield return new WaitForSeconds(0.2f);
        BG_AudioPlayer.Play();
        ScoreBoard.SetActive(true);

        BlackBoardIN();
        yield return new WaitForSeconds(0.4f);
        PlayVoice();
        yield return new WaitForSeconds(0.2f);

        // The timer starts only after the countdown, music and voice have begun.
        MyProcess = Process.Question;
    }

    IEnumerator ExitSceneAni()
    {       
        // The camera and music fade out over 0.3 s before the menu scene loads.
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f,0.3f);
        iTween.AudioTo(BG_AudioPlayer.gameObject,0f,1f,0.3f);
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene("Scene_ChanllengeMenu");
    }

    public void ExitScene()
    {
        // Wait stops the timer and blocks answers during the exit fade.
        MyProcess = Process.wait;
        SE_AudioPlayer.PlayOneShot(SE_OK);
        StartCoroutine("ExitSceneAni");
    }

    void FlipToBack()
    {
        // Both named flips are stopped first, so a flip still running cannot finish later and
        // overwrite the card sprites; stopping by name works because they are started by name.
        StopCoroutine("FlipToBackAni");
        StopCoroutine("FlipToFrontAni");
        StartCoroutine("FlipToBackAni");
    }
    void FlipToFront()
    {       
        StopCoroutine("FlipToBackAni");
        StopCoroutine("FlipToFrontAni");
        StartCoroutine("FlipToFrontAni");
    }

    IEnumerator FlipToBackAni()
    {       
        SE_AudioPlayer.PlayOneShot(SE_Flip);

        Particle.SetActive(false);
        // Clears the tint that ButtonAni put on the chosen card.
        AnswerBtn[0].image.color = new Color(1,1,1,1);
        AnswerBtn[1].image.color = new Color(1, 1, 1, 1);
        AnswerBtn[2].image.color = new Color(1, 1, 1, 1);
        AnswerBtn[3].image.color = new Color(1, 1, 1, 1);

        iTween.ScaleTo(AnswerBtn[0].gameObject, new Vector3(1.2f,1.2f,1.2f),0.2f);
        iTween.ScaleTo(AnswerBtn[1].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[2].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[3].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.1f);

        iTween.ScaleTo(AnswerBtn[0].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[1].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[2].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[3].gameObject, new Vector3(1f, 1f, 1f), 0.15f);

        // The face swaps at the midpoint of the 1.2 to 1 scale pulse, so the change is hidden
        // inside the bump.
        AnswerBtn[0].image.sprite = Resources.Load<Sprite>("LoadImage/PokerBack");
        AnswerBtn[1].image.sprite = Resources.Load<Sprite>("LoadImage/PokerBack");
        AnswerBtn[2].image.sprite = Resources.Load<Sprite>("LoadImage/PokerBack");
        AnswerBtn[3].image.sprite = Resources.Load<Sprite>("LoadImage/PokerBack");

        AnswerText[0].gameObject.SetActive(false);
        AnswerText[1].gameObject.SetActive(false);
        AnswerText[2].gameObject.SetActive(false);
        AnswerText[3].gameObject.SetActive(false);
    }

    IEnumerator FlipToFrontAni()
    {
        SE_AudioPlayer.PlayOneShot(SE_Flip);

        iTween.ScaleTo(AnswerBtn[0].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[1].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[2].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[3].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.1f);

        iTween.ScaleTo(AnswerBtn[0].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[1].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[2].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[3].gameObject, new Vector3(1f, 1f, 1f), 0.15f);

        AnswerBtn[0].image.sprite = Resources.Load<Sprite>("LoadImage/PokerFront");
        AnswerBtn[1].image.sprite = Resources.Load<Sprite>("LoadImage/PokerFront");
        AnswerBtn[2].image.sprite = Resources.Load<Sprite>("LoadImage/PokerFront");
        AnswerBtn[3].image.sprite = Resources.Load<Sprite>("LoadImage/PokerFront");

        AnswerText[0].gameObject.SetActive(true);
        AnswerText[1].gameObject.SetActive(true);
        AnswerText[2].gameObject.SetActive(true);
        AnswerText[3].gameObject.SetActive(true);
    }

    IEnumerator ButtonAni(int InputId)
    {
        // Tints the chosen card pale yellow and pulses it; FlipToBackAni removes the tint.
        AnswerBtn[InputId].image.color = new Color(1, 1, 0.8f, 1);
        iTween.ScaleTo(AnswerBtn[InputId].gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(AnswerBtn[InputId].gameObject, new Vector3(1f, 1f, 1f), 0.2f);
    }
    //---------------------------題目面板
    void BlackBoardIN() //進場
    {
        // y 480 is the visible board position; BlackBoardOUT parks it at y 690 while the texts
        // change.
        iTween.MoveTo(Blackboard, new Vector2(0, 480), 0.2f);
    }
    void BlackBoardOUT() //離出
    {
        iTween.MoveTo(Blackboard, new Vector2(0, 690), 0.3f);
    }


}
