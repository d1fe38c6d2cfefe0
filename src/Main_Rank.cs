/*
 * Shows an online leaderboard with two tabs, total stars (mode 1) and the extreme-challenge medal
 * level (mode 4), backed by a Parse "ParseRank" class. On start it uploads the local player's
 * record, creating it on first run or when the stored ID no longer saves, and then fetches the top
 * 100 and the player's own rank for the opening tab. Each tab's pair of fetches counts up a shared
 * counter, and a waiter coroutine builds or refreshes the bars once both have finished. A 7-second
 * timer runs alongside and aborts everything with an error if the fetches haven't finished. Bars
 * are created 20 at a time as the scrollbar moves down, and both tabs reuse the same bars.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Parse;

/// <summary>
/// Scene controller for the ranking screen. Its coroutines all run on this behaviour, so
/// StopAllCoroutines in the timeout and exit paths halts every pending server call.
/// </summary>
public class Main_Rank : MonoBehaviour
{
    /// <summary>
    /// Input gate for the back action. Ready is the default value until the fade-in ends, Standby
    /// accepts the back key and button, and wait is set once leaving has begun.
    /// </summary>
    public enum Process
    {
        Ready = 0,
        Standby,
        wait,
    }
    /// <summary>
    /// Set to Standby by InScene and to wait by ExitScene; read by Update and tapBack.
    /// </summary>
    private Process MyProcess;

    /// <summary>
    /// Indexed by each record's "Face" value, which is uploaded from the "RoleId" preference.
    /// </summary>
    public Sprite[] FaceSprite;                       // 排行榜玩家頭像

    /// <summary>
    /// The two tab buttons; PageON1 and PageON4 enlarge and brighten the selected one and dim the
    /// other.
    /// </summary>
    public GameObject ButtonPageMode1;                // 切換Mode1總星數排名按鈕
    public GameObject ButtonPageMode4;                // 切換Mode4極限挑戰排名按鈕

    public Text myNum;                                //我的名次    
    public Text myScore;                              //我的總星數    

    /// <summary>
    /// Hidden until either the offline check in Start or the OverTime timeout activates it.
    /// </summary>
    public GameObject ErrorExitButton;                //發生錯誤時可強制退出的按鈕

    public Sprite[] BarBGSprite;                      //0:第一名 1:第二名 2:第三名 3:一般玩家 4:此為玩家自己

    /// <summary>
    /// Page whose own-rank highlight is currently painted on the bars; CleanOldMyRankBG reads it to
    /// undo that highlight before a tab switch. Values are 1 or 4.
    /// </summary>
    private int OldPage;
    /// <summary>
    /// Page currently shown (1 or 4). It drives PageListCount, the data source in the CreatTo
    /// batches and CheckRankBG.
    /// </summary>
    private int NewPage;

    public AudioSource Player_BG;
    public AudioSource Player_SE;
    public AudioClip RankChange;
    public AudioClip Back;
    public MessageBox messageBox;                         //連網提示

    /// <summary>
    /// Parent of every bar; each bar is placed at local y = 5730 - index * 114, so rank 1 sits at
    /// 5730 and rank 100 at -5556.
    /// </summary>
    public RectTransform RankContent;                     //內容scrollView
    public GameObject RankItemPrefab;                     //RankBar預置物
    /// <summary>
    /// Bars created so far, in rank order: element i shows rank i + 1. One set serves both tabs and
    /// only grows, in steps of up to 20.
    /// </summary>
    private List<UI_RankBarItem> RankBarItems = new List<UI_RankBarItem>();
    /// <summary>
    /// Filled by GetMode1Top100 in server order, so element i is rank i + 1 and lines up with
    /// RankBarItems[i]. New results are appended, not replaced.
    /// </summary>
    public List<ParseObject> ParseList_Mode1 = new List<ParseObject>();   //建立用於取得資料的List
    /// <summary>
    /// Same as the mode 1 list, but ordered by "Medal" and filled by GetMode4Top100.
    /// </summary>
    public List<ParseObject> ParseList_Mode4 = new List<ParseObject>();   //建立用於取得資料的List

    /// <summary>
    /// Full-brightness tint for the selected tab and title; the OFF tint below greys the other tab
    /// to 70%.
    /// </summary>
    private Color ColorON = new Color(1f, 1f, 1f, 1f);
    private Color ColorOFF = new Color(0.7f, 0.7f, 0.7f, 1f);

    /// <summary>
    /// One-based rank: one more than the number of records with strictly more stars, so tied
    /// players share a rank.
    /// </summary>
    private int MyRankMode1;          //自己本人的排名
    private int MyRankMode4;          //自己本人的排名

    public Text TitleText1;
    public Text TitleText2;

    /// <summary>
    /// Counts finished mode 1 fetches (top 100 and own rank). It reaches 2 when both are done and
    /// is never reset, so after that rankPageChange uses the cached list instead of fetching again.
    /// </summary>
    private int CheckDone1;           //確認兩次Server撈名次資料都完成
    private int CheckDone4;

    public GameObject ParseOB;

    /// <summary>
    /// Destroyed by ExitScene just before the next scene loads.
    /// </summary>
    public GameObject RankCanvas;                  //刪除玩後面的畫面

    //判斷此排名生成物件是到哪個數量了
    private bool CheckCreatTo20;                 //此數值是否=true註記為初次物件已生成至20個以上
    /// <summary>
    /// These flags record which batch of 20 bars has been created. Each CreatTo method sets its
    /// flag before building, so a batch is attempted only once per scene.
    /// </summary>
    private bool CheckCreatTo40;                 //此數值是否=true註記為物件已生成至40個以上
    private bool CheckCreatTo60;                 //60以上
    private bool CheckCreatTo80;                 //80以上
    private bool CheckCreatTo100;                //100以上

    /// <summary>
    /// Vertical progress of the list, with 1 at the top. Update compares it against fixed
    /// thresholds to decide when to build the next batch.
    /// </summary>
    public Scrollbar ScrollBarValue;             //用捲動進度來判斷是否已經創造了40,60,80,100的列表

    //玩家總星數
    private int UserTotalStar;                   //= < Level1-10總星數 + Level1~10Mode2總星數 + Level1~10Mode3總星數 + 任務總星數 >

    /// <summary>
    /// Entry point. It starts the fade, the blocking "connecting" box and the timeout, then chooses
    /// sign-up or update. OverTime is started by name so StopCoroutine("OverTime") elsewhere can
    /// cancel it.
    /// </summary>
    private void Start()
    {
        StartCoroutine(InScene());

        // The box can't be closed by the player; CheckIfAllDone1/4 close it when data arrives, and
        // OverTime replaces it with an error.
        BlockWait();
        StartCoroutine("OverTime");    //計時器開始
        AudioVolumeSet();
        LanguageSet();

        //玩家獲得總星數
        UserTotalStar = CountAllScore.AllGetStar + CountAllScore.AllGetStarMode2 + CountAllScore.AllGetStarMode3 + CountAllScore.AllGetStarMission;

        //判斷是否能夠登入Server註冊帳號
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // With no network, no coroutine is started beyond the fade and the timer; the exit
            // button becomes the way out.
            messageBox.ShowBox("網路連線異常，請稍候再試!");
            ErrorExitButton.SetActive(true);        //出現強制退出鍵
        }
        else
        {
            print("有連線，檢查此玩家是否曾建立帳號...");
            //判斷是否註冊過帳號
            if (PlayerPrefs.GetString("ParseID") == string.Empty)
            {
                print("無ParseID,新建立...");
                // No stored object ID means this device has never saved a record, so a new one is
                // created.
                StartCoroutine(NewSignUp());
            }
            else
            {
                print("有ParseID:" + PlayerPrefs.GetString("ParseID") + ",上傳更新玩家資料...");
                // An ID exists, so the existing record is overwritten with current local values.
                // If that save fails, UpdateData falls back to NewSignUp.
                StartCoroutine(UpdateData());
            }
        }
    }

    /// <summary>
    /// Polls the scrollbar each frame to lazily build bars, and handles the back key.
    /// </summary>
    private void Update()
    {
        // 每創建20個列表組件，就檢查滾動條創造新組件
        if (ScrollBarValue.value < 0.87f && CheckCreatTo40 == false)
        {
            // The thresholds 0.87, 0.66, 0.44 and 0.22 are tested independently. A fast fling
            // below 0.22 in one frame builds all four remaining batches in order (40, 60, 80,
            // 100).
            CreatTo40();
        }
        if (ScrollBarValue.value < 0.66f && CheckCreatTo60 == false)
        {
            CreatTo60();
        }
        if (ScrollBarValue.value < 0.44f && CheckCreatTo80 == false)
        {
            CreatTo80();
        }
        if (ScrollBarValue.value < 0.22f && CheckCreatTo100 == false)
        {
            CreatTo100();
        }

        //返回鍵
        if ((Input.GetKeyDown(KeyCode.Escape)) && (MyProcess == Process.Standby))
        {
            // Escape is honoured only in Standby, matching the check inside tapBack.
            tapBack();
        }
    }

    /// <summary>
    /// Titles are in simplified Chinese when the language setting is "CN", otherwise traditional
    /// Chinese.
    /// </summary>
    private void LanguageSet()
    {
        if (GameData.UserLanguage == "CN")
        {
            TitleText1.text = "总星数";
            TitleText2.text = "极限挑战";
        }
        else
        {
            TitleText1.text = "總星數";
            TitleText2.text = "極限挑戰";
        }
    }

    private void AudioVolumeSet()
    {
        // Settings default to 1 (on) when unset; 0 mutes. Music plays at 0.8 and effects at 1.0
        // otherwise.
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0)
        {
            Player_BG.volume = 0f;
        }
        else
        {
            Player_BG.volume = 0.8f;
        }

        if (PlayerPrefs.GetInt("setting_SE", 1) == 0)
        {
            Player_SE.volume = 0f;
        }
        else
        {
            Player_SE.volume = 1f;
        }
    }

    /// <summary>
    /// Builds bars for ranks 21–40 from the list of the page currently shown. The upper bound is
    /// also capped by PageListCount, so a 30-entry list yields only ranks 21–30.
    /// </summary>
    private void CreatTo40()
    {
        print("創建到40");
        // Set before the loop so Update won't call this again, even if the list has fewer than 21
        // entries and nothing is built.
        CheckCreatTo40 = true;          //註記，不再重複生成
        for (int i = 20; i < 40 && i < PageListCount(); i++)
        {
            //建立註冊數量的RankBar物件
            GameObject TempRankItem = Instantiate(RankItemPrefab);
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position under the new parent.
            TempRankItem.transform.SetParent(RankContent, false);
            // Example: i = 20 (rank 21) gives y = 5730 - 2280 = 3450.
            TempRankItem.transform.localPosition = new Vector3(2, 5730 - i * 114, 0);

            // Shows the one-based rank; the bar's position in RankBarItems is the same rank minus
            // one.
            TempRankItem.GetComponent<UI_RankBarItem>().RankNum.text = "" + (i + 1);

            // Only 1 and 4 are handled; any other NewPage leaves the face, name and score at the
            // prefab's defaults.
            switch (NewPage)
            {
                //Mode1
                case 1:
                    // Mode 1 shows the "Star" total as the score.
                    TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode1[i].Get<int>("Face")];
                    TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode1[i].Get<string>("Name");
                    TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode1[i].Get<int>("Star");
                    break;
                //Mode4
                case 4:
                    // Mode 4 shows the "Medal" value as the score.
                    TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode4[i].Get<int>("Face")];
                    TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode4[i].Get<string>("Name");
                    TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode4[i].Get<int>("Medal");
                    break;
            }

            // Appending keeps RankBarItems[i] aligned with rank i + 1, which the highlight code
            // relies on.
            RankBarItems.Add(TempRankItem.GetComponent<UI_RankBarItem>());
            // Repaints the player's own bar as soon as it exists. The call after the loop covers
            // the case where the loop doesn't run.
            CheckRankBG();
        }
        CheckRankBG();
    }

    /// <summary>
    /// Ranks 41–60, built the same way as CreatTo40; the own-rank highlight is applied once after
    /// the loop.
    /// </summary>
    private void CreatTo60()
    {
        print("創建到60");
        CheckCreatTo60 = true;
        // Capped by the current page's list size, so a short list yields fewer bars or none.
        for (int i = 40; i < 60 && i < PageListCount(); i++)
        {
            //建立註冊數量的RankBar物件
            GameObject TempRankItem = Instantiate(RankItemPrefab);
            TempRankItem.transform.SetParent(RankContent, false);
            TempRankItem.transform.localPosition = new Vector3(2, 5730 - i * 114, 0);

            TempRankItem.GetComponent<UI_RankBarItem>().RankNum.text = "" + (i + 1);

            switch (NewPage)
            {
                //Mode1
                case 1:
                    TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode1[i].Get<int>("Face")];
                    TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode1[i].Get<string>("Name");
                    TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode1[i].Get<int>("Star");
                    break;
                //Mode4
                case 4:
                    TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode4[i].Get<int>("Face")];
                    TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode4[i].Get<string>("Name");
                    TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode4[i].Get<int>("Medal");
                    break;
            }

            RankBarItems.Add(TempRankItem.GetComponent<UI_RankBarItem>());
        }
        CheckRankBG();
    }

    /// <summary>
    /// Ranks 61–80, built the same way as the other batches.
    /// </summary>
    private void CreatTo80()
    {
        print("創建到80");
        CheckCreatTo80 = true;
        for (int i = 60; i < 80 && i < PageListCount(); i++)
        {
            //建立註冊數量的RankBar物件
            GameObject TempRankItem = Instantiate(RankItemPrefab);
            TempRankItem.transform.SetParent(RankContent, false);
            TempRankItem.transform.localPosition = new Vector3(2, 5730 - i * 114, 0);

            TempRankItem.GetComponent<UI_RankBarItem>().RankNum.text = "" + (i + 1);
            switch (NewPage)
            {
                //Mode1
                case 1:
                    TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode1[i].Get<int>("Face")];
                    TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode1[i].Get<string>("Name");
                    TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode1[i].Get<int>("Star");
                    break;
                //Mode4
                case 4:
                    TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode4[i].Get<int>("Face")];
                    TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode4[i].Get<string>("Name");
                    TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode4[i].Get<int>("Medal");
                    break;
            }

            RankBarItems.Add(TempRankItem.GetComponent<UI_RankBarItem>());
        }
        CheckRankBG();
    }

    /// <summary>
    /// Ranks 81–100, the last batch; the top-100 queries never return more rows than this.
    /// </summary>
    private void CreatTo100()
    {
        print("創建到100");
        CheckCreatTo100 = true;
        for (int i = 80; i < 100 && i < PageListCount(); i++)
        {
            //建立註冊數量的RankBar物件
            GameObject TempRankItem = Instantiate(RankItemPrefab);
            TempRankItem.transform.SetParent(RankContent, false);
            TempRankItem.transform.localPosition = new Vector3(2, 5730 - i * 114, 0);

            TempRankItem.GetComponent<UI_RankBarItem>().RankNum.text = "" + (i + 1);
            switch (NewPage)
            {
                //Mode1
                case 1:
                    TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode1[i].Get<int>("Face")];
                    TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode1[i].Get<string>("Name");
                    TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode1[i].Get<int>("Star");
                    break;
                //Mode4
                case 4:
                    TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode4[i].Get<int>("Face")];
                    TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode4[i].Get<string>("Name");
                    TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode4[i].Get<int>("Medal");
                    break;
            }

            RankBarItems.Add(TempRankItem.GetComponent<UI_RankBarItem>());
        }
        CheckRankBG();
    }

    //生成RankBar物件
    private void CreatRankList()
    {
        // Builds the first 20 bars the first time data arrives, for the tab chosen by
        // GameData.ChanllengeToRank. It paints the medal backgrounds and the player's own bar, and
        // then sets both page fields and the tab visuals.
        print("建立RankBar前20個元件......");

        // Marks the first batch as built; CheckIfAllDone1/4 then refresh existing bars instead of
        // calling this again.
        CheckCreatTo20 = true;          //註記，預設初次只會生成20個

        // Challenge entry opens on the medal tab; otherwise the list opens on the star tab.
        if (GameData.ChanllengeToRank == true)
        {
            //建立註冊數量的RankBar物件
            for (int i = 0; i < 20 && i < ParseList_Mode4.Count; i++)
            {
                // Same construction as the CreatTo batches, with "Medal" as the score.
                GameObject TempRankItem = Instantiate(RankItemPrefab);
                TempRankItem.transform.SetParent(RankContent, false);
                TempRankItem.transform.localPosition = new Vector3(2, 5730 - i * 114, 0);

                TempRankItem.GetComponent<UI_RankBarItem>().RankNum.text = "" + (i + 1);
                TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode4[i].Get<int>("Face")];
                TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode4[i].Get<string>("Name");
                TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode4[i].Get<int>("Medal");

                RankBarItems.Add(TempRankItem.GetComponent<UI_RankBarItem>());
            }

            //排列前三名底圖換色
            RankBarItems[0].BG.sprite = BarBGSprite[0];     //金
            // Silver and bronze are applied only when at least two or three bars exist.
            if (RankBarItems.Count > 1)
            {
                RankBarItems[1].BG.sprite = BarBGSprite[1];     //銀
            }
            if (RankBarItems.Count > 2)
            {
                RankBarItems[2].BG.sprite = BarBGSprite[2];     //銅
            }
            //排列出自己
            if (MyRankMode4 <= 20)
            {
                // Example: rank 7 paints RankBarItems[6] with the self sprite (index 4). Ranks 1–3
                // replace their medal background.
                RankBarItems[MyRankMode4 - 1].BG.sprite = BarBGSprite[4];
            }

            // Both pages are set to 4 so later batches and highlight cleanup work on mode 4 data.
            OldPage = 4;
            NewPage = 4;
            PageON4();
        }
        else
        {
            //建立註冊數量的RankBar物件
            for (int i = 0; i < 20 && i < ParseList_Mode1.Count; i++)
            {
                // Same as the mode 4 branch, with "Star" as the score.
                GameObject TempRankItem = Instantiate(RankItemPrefab);
                TempRankItem.transform.SetParent(RankContent, false);
                TempRankItem.transform.localPosition = new Vector3(2, 5730 - i * 114, 0);

                TempRankItem.GetComponent<UI_RankBarItem>().RankNum.text = "" + (i + 1);
                TempRankItem.GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode1[i].Get<int>("Face")];
                TempRankItem.GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode1[i].Get<string>("Name");
                TempRankItem.GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode1[i].Get<int>("Star");

                RankBarItems.Add(TempRankItem.GetComponent<UI_RankBarItem>());
            }

            //排列前三名底圖換色
            RankBarItems[0].BG.sprite = BarBGSprite[0];     //金
            if (RankBarItems.Count > 1)
            {
                RankBarItems[1].BG.sprite = BarBGSprite[1];     //銀
            }
            if (RankBarItems.Count > 2)
            {
                RankBarItems[2].BG.sprite = BarBGSprite[2];     //銅
            }
            //排列出自己
            if (MyRankMode1 <= 20)
            {
                // Highlights the player's own bar when the rank falls within the first 20.
                RankBarItems[MyRankMode1 - 1].BG.sprite = BarBGSprite[4];
            }

            // Records mode 1 as both the shown page and the highlighted page.
            OldPage = 1;
            NewPage = 1;
            PageON1();
        }
    }

    /// <summary>
    /// Selected-tab look for mode 1: scale 1.1 and full tint on its button and title, and scale 1
    /// and grey for mode 4.
    /// </summary>
    private void PageON1()
    {
        //切換按鈕圖色
        ButtonPageMode1.GetComponent<RectTransform>().localScale = new Vector2(1.1f, 1.1f);
        // The other button is set back to scale 1 so only one tab appears enlarged.
        ButtonPageMode4.GetComponent<RectTransform>().localScale = new Vector2(1, 1);

        ButtonPageMode1.GetComponent<Image>().color = ColorON;
        ButtonPageMode4.GetComponent<Image>().color = ColorOFF;

        TitleText1.color = ColorON;
        TitleText2.color = ColorOFF;

    }

    /// <summary>
    /// Mirror of PageON1 for mode 4.
    /// </summary>
    private void PageON4()
    {
        //切換按鈕圖色
        ButtonPageMode4.GetComponent<RectTransform>().localScale = new Vector2(1.1f, 1.1f);
        ButtonPageMode1.GetComponent<RectTransform>().localScale = new Vector2(1, 1);

        ButtonPageMode1.GetComponent<Image>().color = ColorOFF;
        ButtonPageMode4.GetComponent<Image>().color = ColorON;

        TitleText1.color = ColorOFF;
        TitleText2.color = ColorON;
    }

    /// <summary>
    /// Undoes the self highlight painted for OldPage. Ranks 1–3 get their medal sprite back, and
    /// other ranks get the normal sprite (index 3), but only if a bar for that rank exists. Ranks
    /// above 100 never had a bar, so nothing changes.
    /// </summary>
    private void CleanOldMyRankBG()
    {
        print("清除上次排名底圖");

        // Uses OldPage, not NewPage: rankPageChange updates NewPage before calling this, while
        // OldPage still names the page being left.
        switch (OldPage)
        {
            //Mode1的情形
            case 1:
                //出現在前100名有資料的情形
                if (MyRankMode1 <= 100)
                {
                    //第一二三名恢復原本底圖
                    if (MyRankMode1 == 1)
                    {
                        RankBarItems[0].BG.sprite = BarBGSprite[0];
                    }
                    else if (MyRankMode1 == 2)
                    {
                        RankBarItems[1].BG.sprite = BarBGSprite[1];
                    }
                    else if (MyRankMode1 == 3)
                    {
                        RankBarItems[2].BG.sprite = BarBGSprite[2];
                    }
                    //其他名次，若物件列表已有此名次則恢復一般底圖
                    else
                    {
                        // Logs the bar count before the bounds check; the bar exists only if the
                        // count is at least the rank.
                        print("RankBarItems.Count=" + RankBarItems.Count);
                        // Example: rank 45 with only 40 bars built means no highlight was painted,
                        // so nothing is restored.
                        if (RankBarItems.Count >= MyRankMode1)
                        {
                            // Index 3 is the ordinary background.
                            RankBarItems[MyRankMode1 - 1].BG.sprite = BarBGSprite[3];
                        }
                    }
                }
                break;
            //Mode4的情形
            case 4:
                // Same restoration for the mode 4 rank.
                if (MyRankMode4 <= 100)
                {
                    // Ranks 1–3 restore gold, silver or bronze rather than the ordinary
                    // background.
                    if (MyRankMode4 == 1)
                    {
                        RankBarItems[0].BG.sprite = BarBGSprite[0];
                    }
                    else if (MyRankMode4 == 2)
                    {
                        RankBarItems[1].BG.sprite = BarBGSprite[1];
                    }
                    else if (MyRankMode4 == 3)
                    {
                        RankBarItems[2].BG.sprite = BarBGSprite[2];
                    }
                    else if (RankBarItems.Count >= MyRankMode4)
                    {
                        RankBarItems[MyRankMode4 - 1].BG.sprite = BarBGSprite[3];
                    }
                }
                break;
        }
    }

    //目前頁面的名次資料數
    private int PageListCount()
    {
        // Entry count of the list for the page shown; any page other than 4 counts the mode 1
        // list.
        if (NewPage == 4)
        {
            return ParseList_Mode4.Count;
        }
        return ParseList_Mode1.Count;
    }

    //切換頁面時，重新整理頁面
    public void rankPageChange(int page)
    {
        // Called with 1 or 4. It clears the old highlight, scrolls to the top and switches tab
        // visuals, then either fetches the page's data or repaints the existing bars from the
        // cached list.
        Player_SE.PlayOneShot(RankChange);

        // Must be set before the batch methods or CheckRankBG run, since they read NewPage to pick
        // the data source.
        NewPage = page;
        // Runs while OldPage still names the previous page, so the right bar is restored.
        CleanOldMyRankBG();         //清除玩家自己名次底圖
        // Jumping to the top also keeps Update from immediately building batches for the new page.
        ScrollBarValue.value = 1;   //讓捲動條回到頂端

        // Cases other than 1 and 4 change nothing beyond the steps above.
        switch (page)
        {
            //Mode1模式
            case 1:
                // Visuals switch immediately, even while the data is still loading.
                PageON1();    //切換按鈕圖色
                //沒拿到資料，從Server重新撈取
                if (CheckDone1 != 2)
                {
                    // Both fetches run in parallel; CheckIfAllDone1, started by GetMode1Top100,
                    // closes the box and refreshes the page once the counter reaches 2.
                    BlockWait();
                    StartCoroutine(GetMode1Top100());
                    StartCoroutine(GetMyRankMode1());
                }
                //已經拿到，從List取得後更新排名表畫面
                else
                {
                    // Overwrites the existing bars with cached mode 1 rows, so no bars are created
                    // or destroyed on a tab switch.
                    UpdatePage1();
                    MyRankSet(page);
                    // Highlights the player's bar only if that rank already has a bar.
                    if (MyRankMode1 <= RankBarItems.Count)
                    {
                        RankBarItems[MyRankMode1 - 1].BG.sprite = BarBGSprite[4];
                    }

                    // Records the page now highlighted, for the next CleanOldMyRankBG.
                    OldPage = page;
                }
                break;
            //Mode4模式
            case 4:
                PageON4();    //切換按鈕圖色

                //沒拿到資料，從Server重新撈取
                if (CheckDone4 != 2)
                {
                    BlockWait();
                    StartCoroutine(GetMode4Top100());
                    StartCoroutine(GetMyRankMode4());
                }
                //已經拿到，從List取得後更新排名表畫面
                else
                {
                    UpdatePage4();
                    MyRankSet(page);
                    if (MyRankMode4 <= RankBarItems.Count)
                    {
                        RankBarItems[MyRankMode4 - 1].BG.sprite = BarBGSprite[4];
                    }
                    OldPage = page;
                }
                break;
        }
    }

    //判斷我的名次並排列出我的資料
    private void MyRankSet(int page)
    {
        // Fills the footer with the player's rank and score for the given page. Page 1 shares its
        // branch with every value except 4.
        switch (page)
        {
            //Mode1
            case 1:
            // Any page other than 4 falls through to the mode 1 display.
            default:
                // Ranks above 99999 are shown as "> 99999".
                if (MyRankMode1 > 99999)
                {
                    myNum.text = "> 99999";
                }
                else
                {
                    myNum.text = "" + MyRankMode1;
                }
                // Mode 1 shows the locally computed star total, the same value uploaded as "Star".
                myScore.text = "" + UserTotalStar;
                break;
            //Mode4
            case 4:
                if (MyRankMode4 > 99999)
                {
                    myNum.text = "> 99999";
                }
                else
                {
                    myNum.text = "" + MyRankMode4;
                }
                // Mode 4 shows the stored "LimitLevel", the same value uploaded as "Medal".
                myScore.text = "" + PlayerPrefs.GetInt("LimitLevel", 0);
                break;
        }
    }

    //輸入玩家資料，註冊帳號
    IEnumerator NewSignUp()
    {
        //遊戲數據輸入Server
        ParseObject myObject = new ParseObject("ParseRank");
        // The record holds name, face index, star total and medal level; the same four fields are
        // written by UpdateData.
        myObject["Name"] = PlayerPrefs.GetString("RoleName");
        myObject["Face"] = PlayerPrefs.GetInt("RoleId", 0);
        myObject["Star"] = UserTotalStar;
        myObject["Medal"] = PlayerPrefs.GetInt("LimitLevel", 0);

        //等待上傳成功
        var saveTask = myObject.SaveAsync();
        // Polls the save task every 0.05 s instead of blocking the main thread.
        while (!saveTask.IsCompleted)
            yield return new WaitForSeconds(0.05f);

        //上傳失敗，等計時器顯示連線異常
        if (saveTask.IsFaulted || saveTask.IsCanceled)
        {
            // On failure nothing else starts, so the running OverTime timer eventually shows the
            // connection error.
            yield break;
        }

        // The new object ID is kept so later visits overwrite this record instead of creating
        // another.
        PlayerPrefs.SetString("ParseID", myObject.ObjectId);     //將ObjectID儲存於PlayerPrefs中

        print("註冊完成! ID為:" + myObject.ObjectId);

        // Flushes preferences to disk right away, so the ID survives a crash before the app quits.
        PlayerPrefs.Save();

        //取得目前模式的前100名與我的名次
        if (GameData.ChanllengeToRank == true)
        {
            // Each pair of coroutines increments the same counter. The Top100 coroutine then
            // starts the waiter that builds the list.
            StartCoroutine(GetMode4Top100());
            StartCoroutine(GetMyRankMode4());
        }
        else
        {
            StartCoroutine(GetMode1Top100());
            StartCoroutine(GetMyRankMode1());
        }
    }

    //遊戲資料更新至Server
    IEnumerator UpdateData()
    {
        // Builds a reference to the stored ID without fetching it; saving then writes only the
        // fields set below.
        ParseObject myObject = ParseObject.CreateWithoutData("ParseRank", PlayerPrefs.GetString("ParseID"));

        //以本機資料更新Server玩家資料
        myObject["Name"] = PlayerPrefs.GetString("RoleName");
        myObject["Face"] = PlayerPrefs.GetInt("RoleId", 0);
        myObject["Star"] = UserTotalStar;
        myObject["Medal"] = PlayerPrefs.GetInt("LimitLevel", 0);

        //遊戲數據更新至Server
        var saveTask = myObject.SaveAsync();
        // Polls the save every 0.05 s, like NewSignUp.
        while (!saveTask.IsCompleted)
            yield return new WaitForSeconds(0.05f);

        //更新失敗(此ID已不在Server)，重新註冊
        if (saveTask.IsFaulted || saveTask.IsCanceled)
        {
            // Any failed save is treated as a missing record, and a fresh one is created; the
            // timeout keeps running meanwhile.
            StartCoroutine(NewSignUp());
            yield break;
        }

        print("更新完成!");

        //取得目前模式的前100名與我的名次
        if (GameData.ChanllengeToRank == true)
        {
            // Opens on the same tab CreatRankList will select.
            StartCoroutine(GetMode4Top100());
            StartCoroutine(GetMyRankMode4());
        }
        else
        {
            StartCoroutine(GetMode1Top100());
            StartCoroutine(GetMyRankMode1());
        }
    }

    /// <summary>
    /// Fetches up to 100 records ordered by star total, with ties broken by most recent update. It
    /// appends them to the mode 1 list, counts one completion and starts the waiter that displays
    /// them.
    /// </summary>
    IEnumerator GetMode1Top100()
    {
        print("從Server取得前Mode1前100名成績....");

        // Sort order decides which player occupies each index in ParseList_Mode1, and so the rank
        // number each bar shows.
        var query = ParseObject.GetQuery("ParseRank")
            .OrderByDescending("Star")
            .ThenByDescending("updatedAt")
            .Limit(100);

        // No fault check follows the wait, so Result is read once the task completes.
        var findTask = query.FindAsync();
        while (!findTask.IsCompleted)
            yield return new WaitForSeconds(0.05f);

        print("Mode1名次取得完成!存入List中...");

        // Appends in server order; index 0 is rank 1.
        foreach (ParseObject PO in findTask.Result)
        {
            ParseList_Mode1.Add(PO);
        }

        // This is one of the two increments CheckIfAllDone1 waits for; GetMyRankMode1 supplies the
        // other.
        CheckDone1++;       //此函式完成，計數+1

        print("存入Mode1名次List完成!");
        // Started only from here, so the waiter exists only after the top-100 fetch has finished.
        StartCoroutine(CheckIfAllDone1());
    }

    /// <summary>
    /// Computes the player's mode 1 rank by counting records with strictly more stars.
    /// </summary>
    IEnumerator GetMyRankMode1()
    {
        // Strictly greater, so equal scores don't push the player down: with 5 higher players and
        // 3 tied, the rank is 6.
        var query = ParseObject.GetQuery("ParseRank")
            .WhereGreaterThan("Star", UserTotalStar);

        var countTask = query.CountAsync();
        while (!countTask.IsCompleted)
            yield return new WaitForSeconds(0.05f);

        // One-based: zero higher records gives rank 1.
        MyRankMode1 = countTask.Result + 1;
        // The second increment CheckIfAllDone1 needs.
        CheckDone1++;
    }

    //確認已完成兩次任務，跳出排名版面
    IEnumerator CheckIfAllDone1()
    {
        // Waits until both mode 1 fetches have counted in; their completion order doesn't matter.
        while (CheckDone1 != 2)
            yield return new WaitForSeconds(0.05f);

        // Cancels the timeout by the name it was started with in Start.
        StopCoroutine("OverTime");      //全部任務完成，關閉計時器

        print("資料1下載完成!");

        // The first arrival builds the initial 20 bars; later arrivals (after a tab switch) only
        // repaint the bars that exist.
        if (CheckCreatTo20 == false)
        {
            CreatRankList();
        }
        else
        {
            // Repaints rows and the self highlight for every batch already built, using the newly
            // fetched mode 1 data.
            UpdatePage1();
        }

        // The footer is refreshed after the bars so it shows the rank that was just computed.
        MyRankSet(1);

        OldPage = 1;
        messageBox.CloseBox();
    }

    //更新已生成範圍Item內容
    private void UpdatePage1()
    {
        // Number of leading bars to refresh, equal to the highest batch built so far: 20, 40, 60,
        // 80 or 100.
        int Temp = 20;          //更新區段，預設為前0-20
        // Checked in ascending order, so the last true flag wins.
        if (CheckCreatTo40 == true)
        {
            Temp = 40;
        }
        if (CheckCreatTo60 == true)
        {
            Temp = 60;
        }
        if (CheckCreatTo80 == true)
        {
            Temp = 80;
        }
        // With every batch built, all 100 rows are refreshed.
        if (CheckCreatTo100 == true)
        {
            Temp = 100;
        }

        //更新範圍內容的RankItem
        for (int i = 0; i < Temp && i < RankBarItems.Count && i < ParseList_Mode1.Count; i++)
        {
            // The loop stops at whichever is smallest: the built range, the bar count or the
            // fetched rows.
            RankBarItems[i].GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode1[i].Get<int>("Face")];
            RankBarItems[i].GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode1[i].Get<string>("Name");
            RankBarItems[i].GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode1[i].Get<int>("Star");
        }
        //排列出自己
        if (MyRankMode1 <= Temp)
        {
            // Repaints the self highlight when the player's rank falls inside the refreshed range.
            RankBarItems[MyRankMode1 - 1].BG.sprite = BarBGSprite[4];
        }
    }

    /// <summary>
    /// Mode 4 counterpart of GetMode1Top100: ordered by "Medal", then by most recent update, at
    /// most 100 rows.
    /// </summary>
    IEnumerator GetMode4Top100()
    {
        print("從Server取得前Mode4前100名成績....");

        // Ranks by medal level; ties go to the most recently updated record.
        var query = ParseObject.GetQuery("ParseRank")
            .OrderByDescending("Medal")
            .ThenByDescending("updatedAt")
            .Limit(100);

        var findTask = query.FindAsync();
        while (!findTask.IsCompleted)
            yield return new WaitForSeconds(0.05f);

        print("Mode4名次取得完成!存入List中...");

        // Appends to the mode 4 list in server order; index 0 is rank 1.
        foreach (ParseObject PO in findTask.Result)
        {
            ParseList_Mode4.Add(PO);
        }

        CheckDone4++;       //此函式完成，計數+1
        print("存入Mode4名次List完成!");
        // Starts the waiter that builds or refreshes the mode 4 bars once both fetches have
        // counted in.
        StartCoroutine(CheckIfAllDone4());
    }

    /// <summary>
    /// Mode 4 rank: one plus the number of records with a strictly higher "Medal" than the local
    /// "LimitLevel".
    /// </summary>
    IEnumerator GetMyRankMode4()
    {
        // Compares against the same preference that NewSignUp/UpdateData upload as "Medal".
        var query = ParseObject.GetQuery("ParseRank")
            .WhereGreaterThan("Medal", PlayerPrefs.GetInt("LimitLevel", 0));

        var countTask = query.CountAsync();
        while (!countTask.IsCompleted)
            yield return new WaitForSeconds(0.05f);

        // Example: 12 records with a higher medal level give rank 13.
        MyRankMode4 = countTask.Result + 1;
        CheckDone4++;       //此函式完成，計數+1
    }

    //確認已完成兩次任務，跳出排名版面
    IEnumerator CheckIfAllDone4()
    {
        // Waits for both mode 4 fetches, like CheckIfAllDone1.
        while (CheckDone4 != 2)
            yield return new WaitForSeconds(0.05f);

        // Both mode 4 fetches are done, so the timeout is cancelled.
        StopCoroutine("OverTime");      //全部任務完成，關閉計時器

        print("資料4下載完成! 更新頁面中");

        // First arrival builds the initial bars, as in the mode 1 waiter.
        if (CheckCreatTo20 == false)
        {
            CreatRankList();
            // Runs the tab-switch path right after building. With the counter already at 2, it
            // takes the cached branch, repainting the bars and highlight for page 4.
            rankPageChange(4);
        }
        else
        {
            // Refreshes the bars already built with the new mode 4 rows.
            UpdatePage4();
        }

        MyRankSet(4);

        OldPage = 4;
        messageBox.CloseBox();
    }

    //更新已生成範圍Item內容
    private void UpdatePage4()
    {
        // Same refresh as UpdatePage1, using mode 4 rows and the "Medal" score.
        Debug.Log("MyRankMode4=" + MyRankMode4);

        // Refresh range follows the highest batch built, from 20 up to 100.
        int Temp = 20;          //更新區段，預設為前0-20
        if (CheckCreatTo40 == true)
        {
            Temp = 40;
        }
        if (CheckCreatTo60 == true)
        {
            Temp = 60;
        }
        if (CheckCreatTo80 == true)
        {
            Temp = 80;
        }
        if (CheckCreatTo100 == true)
        {
            Temp = 100;
        }

        print("a=" + Temp);

        //更新範圍內容的RankItem
        for (int i = 0; i < Temp && i < RankBarItems.Count && i < ParseList_Mode4.Count; i++)
        {
            // Bounded by the built range, the bar count and the mode 4 row count.
            RankBarItems[i].GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite[ParseList_Mode4[i].Get<int>("Face")];
            RankBarItems[i].GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode4[i].Get<string>("Name");
            RankBarItems[i].GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode4[i].Get<int>("Medal");
        }
        //排列出自己
        if (MyRankMode4 <= Temp)
        {
            // Highlights the player's bar if the mode 4 rank is inside the refreshed range.
            RankBarItems[MyRankMode4 - 1].BG.sprite = BarBGSprite[4];
        }
    }

    /// <summary>
    /// 檢查增量中自己的名次，並給予他特別的底圖
    /// </summary>
    private void CheckRankBG()
    {
        // Paints the self background on the current page's own-rank bar once a batch has created
        // it. Pages other than 1 and 4 are ignored.
        switch (NewPage)
        {
            //Mode1
            case 1:
                // Example: rank 45 is painted only after the 41–60 batch brings RankBarItems.Count
                // to at least 45.
                if (MyRankMode1 <= RankBarItems.Count)
                {
                    RankBarItems[MyRankMode1 - 1].BG.sprite = BarBGSprite[4];
                }
                break;
            //Mode4                                                            
            case 4:
                // Same check for the mode 4 rank.
                if (MyRankMode4 <= RankBarItems.Count)
                {
                    RankBarItems[MyRankMode4 - 1].BG.sprite = BarBGSprite[4];
                }
                break;
        }
    }

    //等待顯示
    private void BlockWait()
    {
        // Shows a box the player can't close, with the "CN" text in simplified Chinese and
        // traditional otherwise.
        if (GameData.UserLanguage == "CN")
        {
            messageBox.ShowBox_NotClose("连线中...");
        }
        else
        {
            messageBox.ShowBox_NotClose("連線中...");
        }
    }

    //計時器，只允許Server回應7秒，超過則判斷為無網路
    IEnumerator OverTime()
    {
        // The only timeout for the whole load sequence, counted from Start.
        yield return new WaitForSeconds(7);

        // Halts every coroutine on this behaviour, including pending saves, queries and waiters,
        // so a late reply can't rebuild the list over the error.
        StopAllCoroutines();
        if (GameData.UserLanguage == "CN")
        {
            messageBox.ShowBox("网路连线异常，请稍候再试!");
        }
        else
        {
            messageBox.ShowBox("網路連線異常，請稍候再試!");
        }
        // Gives the player a way out, since the blocking box stays up.
        ErrorExitButton.SetActive(true);        //出現強制退出鍵
    }

    //返回鍵
    public void tapBack()
    {
        // Acts only in Standby; ExitScene moves to wait right away, so repeated taps don't start a
        // second exit.
        if (MyProcess == Process.Standby)
        {
            // Stops the pending fetches and waiters so none of them touch the bars while the scene
            // is torn down.
            StopAllCoroutines();
            StopCoroutine("OverTime");
            // Plays the back sound before the fade begins.
            Player_SE.PlayOneShot(Back);
            // Started after StopAllCoroutines, so the exit coroutine isn't itself stopped.
            StartCoroutine(ExitScene());
        }
    }

    /// <summary>
    /// Fades the camera in from full opacity over 0.2 s, then enables the back input.
    /// </summary>
    IEnumerator InScene()
    {
        // Adds the fade overlay that CameraFadeFrom and, later, CameraFadeTo animate.
        iTween.CameraFadeAdd();
        // Starts fully covered and clears over 0.2 s.
        iTween.CameraFadeFrom(1f, 0.2f);
        yield return new WaitForSeconds(0.2f);
        // Back input is ignored until this point.
        MyProcess = Process.Standby;
    }

    /// <summary>
    /// Blocks further input, fades the picture and the music out over 0.2 s, clears the lists,
    /// destroys the ranking canvas and loads the menu the player came from.
    /// </summary>
    IEnumerator ExitScene()
    {
        // Leaving Standby right away makes Update and tapBack ignore further back presses.
        MyProcess = Process.wait;
        // Fades the existing overlay back to full opacity.
        iTween.CameraFadeTo(1f, 0.2f);
        // Fades the music source's volume to 0 over 0.2 s, matching the visual fade.
        iTween.AudioTo(Player_BG.gameObject, 0, 1f, 0.2f);
        yield return new WaitForSeconds(0.2f);

        //清除列表與物件
        RankBarItems.Clear();
        // Both row caches are emptied along with the bar references.
        ParseList_Mode1.Clear();
        ParseList_Mode4.Clear();

        // Destroys the ranking canvas before the new scene loads.
        DestroyObject(RankCanvas);

        // Returns to the challenge menu when the ranking was opened from a challenge, otherwise to
        // the main menu.
        if (GameData.ChanllengeToRank == true)
        {
            SceneManager.LoadScene("Scene_ChanllengeMenu");
        }
        else
        {
            SceneManager.LoadScene("Scene_Menu");
        }
    }
}
