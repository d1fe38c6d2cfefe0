/*
 * Drives the multiple-choice quiz scenes with scripted taps and waits, checking the loading
 * screen, the start banner, scoring by time left, saved progress and coins, the word review and
 * the ads and rewards on the result page. Answer reads the correct meaning and the option labels
 * off the screen and taps an option by index, and Play builds whole rounds from the loading scene
 * on top of it. Several tests reach the result page by waiting 125 seconds, which lets the round's
 * questions run out, before tapping ResultNext. Outcomes are read back from saved prefs, static
 * game data and the Shown and Printed text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizTests : GameTest
{
    /// <summary>
    /// Returns the text of the first Text component with that object name; First throws when there
    /// is none, so a missing label fails the test at once.
    /// </summary>
    static string Text(string name) { return Engine.FindAll<Text>().First(t => t.name == name).text; }

    /// <summary>Answers the question on screen as a player reading the options: the right one or another.</summary>
    void Answer(bool right, string wait = "3")
    {
        // The right meaning is read from the CorrectAnswerText label and matched against the
        // options, so the test needs no knowledge of the word list.
        string correct = Text("CorrectAnswerText");
        var options = Engine.FindAll<Text>().Where(t => t.name == "AnswerText").Select(t => t.text).ToList();
        // Example: with options [b, a, c] and correct a, a right answer taps index 1 and a wrong
        // one taps index 0, the first option that differs.
        int i = right ? options.IndexOf(correct) : options.FindIndex(o => o != correct);
        // The tap goes to the Game04 script in Scene_Game04 and to the Game01 script otherwise;
        // the wait, three seconds by default, runs before the next Answer reads the labels again.
        Run((Scene == "Scene_Game04" ? "tap Main_Game04" : "tap Main_Game01") + ".OnAnswerBtn " + i, "wait " + wait);
    }

    /// <summary>Plays a round from the loading scene, each question answered at once as given.</summary>
    void Play(int mode, params bool[] right)
    {
        // The mode has to be set before the loading scene starts, since the loading test shows
        // that scene choosing Scene_Game01 or Scene_Game04 from it.
        GameData.GameMode = mode;
        Start("Scene_Loading", "wait 5.5");
        foreach (bool r in right) Answer(r);
        // In the nine-answer test the tenth question times out during this wait, and the round's
        // results are saved by its end.
        Run("wait 15");
    }

    [Theory]
    [InlineData(1, "Scene_Game01")]
    [InlineData(4, "Scene_Game04")]
    public void LoadingCountsDotsThenOpensTheModesScene(int mode, string scene)
    {
        GameData.GameMode = mode;
        // Checked at 0.3, 0.7 and 0.71 seconds: one dot first, still the loading scene just before
        // the switch, and three dots with the new scene one step later.
        Start("Scene_Loading", "wait 0.3");
        Text loading = Find<Main_Loading>().LoadingText;
        Assert.Equal("Loading.", loading.text);
        Run("wait 0.4");
        Assert.Equal("Scene_Loading", Scene);
        Run("wait 0.01");
        Assert.Equal("Loading...", loading.text); // set in the frame that leaves, as Unity draws it once
        Assert.Equal(scene, Scene);
    }

    [Theory]
    [InlineData(1, 5, 1, "TW", "全民英檢初級", "5", "Btn_Mode1")]
    [InlineData(0, 70, 4, "CN", "常用短语", "70", "Btn_Mode3")]
    [InlineData(9, 5, 1, "CN", null, "---", "Btn_Mode1")]
    public void BannerNamesChapterModeAndStage(int chapter, int stage, int mode, string lang, string name, string number, string icon)
    {
        Prefs(("Language", lang));
        GameData.UserLanguage = lang; // as the title left it
        GameData.Chapter = chapter; GameData.Stage = stage; GameData.GameMode = mode;
        Start(mode == 4 ? "Scene_Game04" : "Scene_Game01", "wait 1");
        UI_GameStartShow banner = Find<UI_GameStartShow>();
        // Chapter 9 is a mission, so its name comes from MissionNameCN by 1-based stage (stage 5
        // reads entry 4) and the stage number shows as ---.
        Assert.Equal(name ?? Main_Mission.MissionNameCN[stage - 1], banner.ChapName.text);
        Assert.Equal(number, banner.StageNumber.text);
        Assert.Equal("LoadImage/" + icon, banner.ModeIcon.sprite.name);
        Run("wait 4");
        // About five seconds after start the banner's ChapName line no longer appears in Shown.
        Assert.DoesNotContain("ChapName:", Shown);
    }

    [Fact]
    public void AllRightRoundGivesThreeStarsOpensTheNextStageAndPays()
    {
        Play(1, Enumerable.Repeat(true, 10).ToArray());
        // Ten quick right answers score 100 each, 1000 in all.
        Assert.Contains("CurrentScore: 1000\n", Shown);
        Assert.Equal(1000, SavedInt("Score_Ch1_St1"));
        Assert.Equal(3, SavedInt("Star_Ch1_St1"));
        // Clearing stage 1 raises the last open stage of chapter 1, mode 1 to 2 and creates stage
        // 2's star key at 0; the -1 default would reveal a missing key.
        Assert.Equal(2, SavedInt("Chapter1Mode1LastStage"));
        Assert.Equal(0, PlayerPrefs.GetInt("Star_Ch1_St2", -1));
        Assert.True(GameData.ifPassStage);
        // Coins: 1000 / 10 + 50 = 150 for this three-star round.
        Assert.Equal(1000 / 10 + 50, SavedInt("Money"));
        Assert.Equal(3, CountAllScore.AllGetStar);
    }

    [Fact]
    public void WrongAndLateAnswersGiveNoStarsSaveTheWrongWordsAndOpenNothing()
    {
        Play(1, true, false, true, false, true, false, true, false, true); // the tenth runs out of time
        // Five right answers give 5 × 100 = 500; four wrong taps and the timeout make five misses,
        // which earn no stars, open no stage and pay no coins.
        Assert.Equal(500, SavedInt("Score_Ch1_St1"));
        Assert.Equal(0, SavedInt("Star_Ch1_St1"));
        Assert.False(PlayerPrefs.HasKey("Star_Ch1_St2") || PlayerPrefs.HasKey("Chapter1Mode1LastStage"));
        Assert.False(GameData.ifPassStage);
        Assert.Equal(0, SavedInt("Money"));
        // ResultNext leads to the word review, which lists all ten asked words; the five missed
        // ones carry CorrectSprite[1].
        Run("tap UI_ResultPage.ResultNext", "wait 2");
        var rows = Engine.FindAll<UI_WordReview>();
        Assert.Equal(10, rows.Select(r => r.Word.text).Distinct().Count());
        Assert.Equal(5, rows.Count(r => r.UICorrect.sprite == r.CorrectSprite[1]));
        Run("tap UI_ResultPage.WordReviewNext", "wait 1");
        Assert.Equal("Scene_Menu", Scene);
        // The static store is replaced before LoadData, so the count below comes from the file
        // saved on leaving and not from memory.
        WrongWordData.WrongWord = new _WrongWordData();
        WrongWordData.LoadData();
        Assert.Equal(5, WrongWordData.WrongWord.EnglishList.Count);
    }

    [Theory]
    [InlineData("4.5", 100, 100)]
    [InlineData("6.5", 70, 94)]
    [InlineData("9.5", 45, 59)]
    public void RightAnswerScoresByTimeLeft(string wait, int low, int high)
    {
        // Waiting spends the question's clock: after 4.5 seconds a right answer scores the full
        // 100, after 6.5 between 70 and 94, after 9.5 between 45 and 59.
        Start("Scene_Game01", "wait " + wait);
        Answer(true, "0.5");
        // AddScoreNumber shows the gain with a leading plus; on the first question it must equal
        // the running ScoreNumber.
        int score = int.Parse(Text("AddScoreNumber").TrimStart('+'));
        Assert.InRange(score, low, high);
        Assert.Equal(score.ToString(), Text("ScoreNumber"));
    }

    [Fact]
    public void ListeningRoundPlaysTheWordAndSavesModeFourResults()
    {
        GameData.GameMode = 4;
        Start("Scene_Loading", "wait 1");
        string word = Text("Question");
        // The voice clip named after the word under Sound/Voice/ plays on its own within the first
        // seconds and again on OnPlayVoiceBtn.
        Assert.Contains("sound: Sound/Voice/" + word, Printed("wait 5"));
        Assert.Contains("sound: Sound/Voice/" + word, Printed("tap Main_Game04.OnPlayVoiceBtn"));
        for (int q = 0; q < 10; q++) Answer(true);
        Run("wait 5");
        // Mode 4 saves under keys with a Mode4 prefix and counts its stars in AllGetStarMode3.
        Assert.Equal(1000, SavedInt("Score_Mode4Ch1_St1"));
        Assert.Equal(3, SavedInt("Star_Mode4Ch1_St1"));
        Assert.Equal(2, SavedInt("Chapter1Mode4LastStage"));
        Assert.Equal(3, CountAllScore.AllGetStarMode3);
    }

    [Fact]
    public void MissionRoundSavesMissionScoreAndStars()
    {
        // Chapter 9 with stage 5 makes a mission round, saved under Score_Mission5 and
        // Star_Mission5.
        GameData.Chapter = 9; GameData.Stage = 5;
        Play(1, Enumerable.Repeat(true, 10).ToArray());
        Assert.Equal(1000, SavedInt("Score_Mission5"));
        Assert.Equal(3, SavedInt("Star_Mission5"));
        // A three-star mission pays 100 coins, not the 150 of the chapter round.
        Assert.Equal(100, SavedInt("Money"));
    }

    [Theory]
    [InlineData(0, "字庫已存在此單字！")]
    [InlineData(40, "字庫空間已滿！")]
    public void ReviewAddsAWordToBookOne(int inBook, string refusal)
    {
        // inBook 0 leaves book one empty; 40 filler words fill it, the size it has without the
        // space purchase.
        var words = Enumerable.Range(0, inBook).Select(i => "w" + i).ToList();
        File.WriteAllText(Path.Combine(DataPath, "CustomWordData.txt"), LitJson.JsonMapper.ToJson(
            new _CustomWordData { EnglishList = words, ChineseList = words, DescriptionList = words }));
        Start("Scene_Game01", "wait 125", "tap UI_ResultPage.ResultNext", "wait 2");
        // FindAll index 2 is the row the script addresses as #3, since the # numbers are 1-based.
        string word = Engine.FindAll<UI_WordReview>()[2].Word.text;
        Assert.Contains("sound: Sound/Voice/" + word, Printed("tap UI_WordReview#3.OnPlayVoiceBtn"));
        Run("tap UI_WordReview#3.OnAddWordBtn");
        // An empty book takes the word on the first tap, so a second tap is needed to see the
        // duplicate refusal; a full book refuses the first tap.
        if (inBook == 0) Run("tap UI_WordReview#3.OnAddWordBtn");
        Assert.Equal(refusal, Text("message"));
        Run("tap UI_ResultPage.WordReviewNext", "wait 1");
        Assert.Equal("Scene_Menu", Scene);
        string saved = File.ReadAllText(Path.Combine(DataPath, "CustomWordData.txt"));
        // The word reaches the saved file only in the empty-book case, and the file is already
        // written when the menu opens.
        Assert.Equal(inBook == 0, saved.Contains("\"" + word + "\""));
    }

    [Fact]
    public void ReplayPlaysTheStageAgain()
    {
        Start("Scene_Game01", "wait 125", "tap UI_ResultPage.ResultNext", "wait 2", "tap UI_ResultPage.Replay", "wait 1");
        Assert.Equal("Scene_Game01", Scene);
        // Replay reloads Scene_Game01 with the question counter back at 1.
        Assert.Contains("QuestionCountText: 1 /10", Shown);
    }

    [Theory]
    [InlineData(3, 0, true)]
    [InlineData(3, 1, false)]
    [InlineData(4, 0, false)]
    public void EveryFourthResultShowsAnInterstitialUnlessAdsAreRemoved(int count, int removed, bool shown)
    {
        // ADSCount 3 gives an interstitial when the result page opens; ADSCount 4 does not, and
        // neither does RemoveADS 1.
        Prefs(("ADSCount", count), ("RemoveADS", removed));
        Start("Scene_Game01", "wait 125", "tap UI_ResultPage.ResultNext");
        Assert.Equal(shown, Printed("wait 2").Contains("ad: video"));
    }

    [Fact]
    public void RewardedAdAndRatingPayCoins()
    {
        // From 10 coins: the rewarded video adds 300 (310), declining the rating prompt adds
        // nothing, and accepting it opens the store page and adds 2000 (2310).
        Prefs(("Money", 10));
        Start("Scene_Game01", "wait 125", "tap UI_ResultPage.ResultNext", "wait 2");
        Assert.Contains("ad: rewardedVideo", Printed("tap UI_ResultPage.showRewardADS"));
        Assert.Equal(310, SavedInt("Money"));
        GameObject prompt = Find<UI_ResultPage>().YesNoView;
        Run("tap UI_ResultPage.TapNO");
        Assert.False(prompt.activeSelf);
        Assert.Equal(310, SavedInt("Money"));
        // The prompt is shown again by hand so that the Yes path can be checked after No hid it.
        prompt.SetActive(true);
        Assert.Contains("open url: https://play.google.com/", Printed("tap UI_ResultPage.TapYES"));
        Assert.Equal(2310, SavedInt("Money"));
        Assert.Equal(1, SavedInt("IfGoReview301"));
        Assert.False(prompt.activeSelf);
    }
}
