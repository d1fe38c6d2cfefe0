using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static Main_Menu M { get { return Find<Main_Menu>(); } }

    /// <summary>A returning player comes through the title to the map.</summary>
    void Menu(params (string, object)[] prefs)
    {
        // GameData is static and outlives a test, so the stage is reset by hand.
        GameData.UserFinalStage = 0;
        // A saved role name makes the title lead straight to the map.
        Prefs(prefs.Append(("RoleName", "Ann")).ToArray());
        Start("Scene_Title", "wait 4", "tap Main_Title.NextScene", "wait 2");
    }

    void Go(int chapter)
    {
        // Seven steps are enough to cross chapters 0..6. The loop also stops if a tap does not
        // move the map.
        for (int i = 0; i < 7 && GameData.MapPostion != chapter; i++)
            Run("tap Main_Menu.tapCourseTo" + (GameData.MapPostion < chapter ? "Right" : "Left"), "wait 1");
    }

    /// <summary>Runs frames until the next scene is loaded.</summary>
    void UntilLoaded()
    {
        string from = Scene;
        // Stops after 30 frames, even if the scene has not changed.
        for (int i = 0; i < 30 && Scene == from; i++) Engine.Frame();
    }

    [Fact]
    public void MapMovesBetweenChapterZeroAndSix()
    {
        Menu();
        // Two left taps reach chapter 0, where the left arrow is hidden by alpha 0.
        Run("tap Main_Menu.tapCourseToLeft", "wait 1", "tap Main_Menu.tapCourseToLeft", "wait 1");
        Assert.Equal((0, 0), (GameData.MapPostion, GameData.Chapter));
        Assert.Equal(0f, M.Arrow_Left.GetComponent<UnityEngine.UI.Image>().color.a);
        // Swiping left moves toward higher chapters and stops at 6; seven swipes overshoot on
        // purpose.
        for (int i = 0; i < 7; i++) Run("swipe left", "wait 1");
        Assert.Equal((6, 6), (GameData.MapPostion, GameData.Chapter));
        Assert.Equal(0f, M.Arrow_Right.GetComponent<UnityEngine.UI.Image>().color.a);
        Assert.Equal(1f, M.Arrow_Left.GetComponent<UnityEngine.UI.Image>().color.a);
        Assert.Equal("LoadImage/MapBG/MBG6", M.NewBG1.sprite.name);
        Run("swipe right", "wait 1");
        Assert.Equal((5, 5), (GameData.MapPostion, GameData.Chapter));
    }

    [Theory]
    [InlineData(0, "buyDixson", 10000, 10000)]
    [InlineData(2, "buyGEPT2", 5000, 6000)]
    [InlineData(0, "buyDixson", 10000, 9999)]
    public void UnlockingAChapterCostsCoins(int chapter, string key, int cost, int money)
    {
        Menu(("Money", money));
        Go(chapter);
        Run("tap Main_Menu.StageLockMessage", "wait 0.5", "tap Main_Menu.TapYES", "wait 0.3");
        bool bought = money >= cost;
        Assert.Equal(bought ? 1 : 0, SavedInt(key));
        Assert.Equal(bought ? money - cost : money, SavedInt("Money"));
        Assert.Contains(bought ? "解鎖成功！" : "貓金幣不足！", Shown);
        Assert.False(M.YesNoView.activeSelf);
    }

    [Fact]
    public void LockedChapterDialogsCancelOrOpenTheStore()
    {
        Menu(("Money", 20000));
        Go(0);
        Run("tap Main_Menu.StageLockMessage", "wait 0.5", "tap Main_Menu.TapNO", "wait 1");
        Assert.False(M.YesNoView.activeSelf);
        Assert.Equal((0, 20000), (SavedInt("buyDixson"), SavedInt("Money")));
        Go(3);
        // Chapter 3 offers the store rather than a coin purchase. Answering No closes the dialog,
        // and asking again reopens it.
        Run("tap Main_Menu.StageLockMessage", "wait 0.5", "tap Main_Menu.TapNoGoToStore", "wait 1");
        Assert.False(M.YesNoGoTostoreView.activeSelf);
        Run("tap Main_Menu.StageLockMessage", "wait 0.5");
        Assert.True(M.YesNoGoTostoreView.activeSelf);
        Run("tap Main_Menu.TapYesToStore");
        UntilLoaded();
        Assert.Equal("Scene_Store", Scene);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(4)]
    public void StagePickerShowsTheModesProgress(int mode)
    {
        // Mode 1 keys carry no mode tag: Score_Ch1_St22 against Score_Mode2Ch1_St22.
        string k = mode == 1 ? "" : "Mode" + mode;
        // Last stage 22 opens page 2 of 5, at ten stages a page. Stages 21 and 22 can be tapped
        // and 23 cannot.
        Menu(("Chapter1Mode" + mode + "LastStage", 22), ("Score_" + k + "Ch1_St22", 900), ("Star_" + k + "Ch1_St22", 2));
        Run("tap Main_Menu.ShowStage", "wait 1", "tap Main_Menu.tapGameMode" + mode, "wait 1");
        Assert.Equal(mode, GameData.GameMode);
        Assert.Equal("2/5", M.PageText.text);
        var b = M.StageBtns;
        Assert.Equal(new[] { true, true, false }, b.Take(3).Select(x => x.SButton.interactable));
        Assert.Same(b[1].StarSprite[2], b[1].StageStar.sprite);
        // #n counts buttons on the page from 1, so #2 on page 2 is stage 22.
        Run("tap UI_StageBtn#1.OnBtn", "wait 1", "tap Main_Menu.closeMenu 1", "wait 1", "tap UI_StageBtn#2.OnBtn", "wait 1");
        Assert.Equal(22, GameData.Stage);
        Assert.Equal(("22", "900"), (M.MenuStage.GetComponent<UnityEngine.UI.Text>().text, M.MenuScore.GetComponent<UnityEngine.UI.Text>().text));
        Assert.Equal(new[] { true, true, false }, new[] { M.MenuStar1, M.MenuStar2, M.MenuStar3 }.Select(s => s.activeSelf));
        Run("tap Main_Menu.closeMenu 1", "wait 1", "tap Main_Menu.TapPageBtnR", "wait 1");
        Assert.Equal("3/5", M.PageText.text);
        Run("tap Main_Menu.TapPageBtnL", "wait 1", "tap Main_Menu.TapPageBtnL", "wait 1");
        Assert.Equal("1/5", M.PageText.text);
        Run("tap Main_Menu.closeSelectStage", "wait 1");
        Assert.False(M.selectStageView.activeSelf);
    }

    [Fact]
    public void ChapterZeroEndsOnPageFourAtStageSeventy()
    {
        Menu(("buyDixson", 1));
        Go(0);
        Run("tap Main_Menu.ShowStage", "wait 1");
        Assert.Equal("1/4", M.PageText.text);
        for (int i = 0; i < 3; i++) Run("tap Main_Menu.TapPageBtnR", "wait 1");
        Assert.Equal("4/4", M.PageText.text);
        // Page 4 is chapter 0's last, so the right page button is hidden, though it still holds 10
        // buttons.
        Assert.False(M.PageBtnR.activeSelf);
        Assert.Equal(10, Engine.FindAll<UI_StageBtn>().Count);
    }

    [Fact]
    public void StartGameLoadsTheChosenStage()
    {
        Menu(("Chapter1Mode1LastStage", 5));
        Run("tap Main_Menu.ShowStage", "wait 1", "tap UI_StageBtn#5.OnBtn", "wait 1", "tap Main_Menu.tapStartGame");
        UntilLoaded();
        Assert.Equal("Scene_Loading", Scene);
        Assert.Equal((1, 5, 1, 5), (GameData.Chapter, GameData.Stage, GameData.GameMode, GameData.UserFinalStage));
    }

    [Fact]
    public void PaidChapterStartsOnlyOnceBought()
    {
        Menu();
        Go(3);
        // Both taps on an unbought chapter throw, and no stage list is built.
        Assert.Throws<InvalidOperationException>(() => Run("tap Main_Menu.ShowStage"));
        Assert.Throws<InvalidOperationException>(() => Run("tap Main_Menu.tapStartGame"));
        Run("wait 3");
        Assert.Equal("Scene_Menu", Scene);
        Assert.Empty(M.StageBtns);
        Menu(("buyGEPT3", 1));
        Go(3);
        Run("tap Main_Menu.ShowStage", "wait 1", "tap UI_StageBtn#1.OnBtn", "wait 1", "tap Main_Menu.tapStartGame", "wait 5");
        Assert.Equal(("Scene_Game01", 3), (Scene, GameData.Chapter));
    }

    [Fact]
    public void TeachViewListsAndPlaysTheStagesWords()
    {
        Menu(("Chapter1Mode1LastStage", 3));
        Run("tap Main_Menu.ShowStage", "wait 1", "tap UI_StageBtn#3.OnBtn", "wait 1", "tap Main_Menu.showTeachView", "wait 0.2");
        string[][] lines = Resources.Load<TextAsset>("VocabularyData/chapter1-1").text.Split('\n').Skip(20).Take(10).Select(l => l.Split('\t')).ToArray();
        Assert.Equal(lines.Select(l => l[0]), new[] { M.Word1, M.Word2, M.Word3, M.Word4, M.Word5, M.Word6, M.Word7, M.Word8, M.Word9, M.Word10 }.Select(w => w.text));
        Assert.Equal(lines[9][2], M.Describe10.text);
        // PlayOneWord counts from 1, so word 3 is lines[2].
        Assert.Contains("sound: Sound/Voice/" + lines[2][0], Printed("tap Main_Menu.PlayOneWord 3", "wait 2.5"));
        Assert.Equal(Vector3.one, M.Word3.transform.localScale);
        Run("tap Main_Menu.tapAutoplay");
        Assert.Equal((1, false), (SavedInt("AutoLearnPlayOff"), M.Check_LMAP.activeSelf));
        Run("tap Main_Menu.CloseTeaceView");
        Assert.Equal((false, true), (M.TeachView.activeSelf, M.startMenu.activeSelf));
    }

    [Fact]
    public void DailyWordIsDrawnOnceADay()
    {
        Menu();
        // Reloaded to read back what the menu saved.
        PlayerPrefs.Reload();
        string word = PlayerPrefs.GetString("DayWordBackUpEng");
        Assert.Equal(word, M.dayWordTextEng.text);
        Assert.Equal(PlayerPrefs.GetString("DayWordBackUpChiTW"), M.dayWordTextChi.text);
        // The daily word must come from chapters 1–3, parts 1–4.
        Assert.Contains(Enumerable.Range(1, 3).SelectMany(c => Enumerable.Range(1, 4).Select(p => "VocabularyData/chapter" + c + "-" + p)),
            f => Resources.Load<TextAsset>(f).text.Split('\n').Any(l => l.StartsWith(word + "\t")));
        // A backup dated today is reused rather than drawn again.
        Menu(("DayWordTime", DateTime.Now.ToString("yyyy-MM-dd")), ("DayWordBackUpEng", "cat"), ("DayWordBackUpChiTW", "貓"));
        Assert.Equal(("cat", "貓"), (M.dayWordTextEng.text, M.dayWordTextChi.text));
        Assert.Contains("sound: Sound/Voice/cat", Printed("tap Main_Menu.tapDayWord"));
    }

    [Fact]
    public void SettingsToggleAndReset()
    {
        Menu(("ParseID", "abc"));
        Run("tap Main_Menu.openSetting", "wait 0.5");
        Assert.Equal("SupportID=abc", M.UserID.text);
        // Buttons 1–3 turn the three sounds off, and button 4 switches the language to CN.
        for (int i = 1; i <= 4; i++) Run("tap Main_Menu.TapSettingButton " + i);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { "setting_BG", "setting_SE", "setting_OS" }.Select(SavedInt));
        Assert.Equal(("CN", "CN", 0f), (PlayerPrefs.GetString("Language"), GameData.UserLanguage, M.Player_BG.volume));
        Assert.Equal(("音乐：关", "玩家资讯"), (M.SettingText1.text, M.DownBtn1.text));
        Run("tap Main_Menu.ResetSetting");
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "setting_BG", "setting_SE", "setting_OS" }.Select(SavedInt));
        Assert.Equal(("TW", "音樂：開"), (GameData.UserLanguage, M.SettingText1.text));
        string links = Printed("tap Main_Menu.GoTOReview", "tap Main_Menu.GoToQA", "tap Main_Menu.openFaceBookPage", "tap Main_Menu.OpenOffcialWeb");
        Assert.Equal(4, links.Split('\n').Count(l => l.StartsWith("open url: http")));
        Run("tap Main_Menu.closeSetting", "wait 0.5");
        Assert.False(M.settingView.activeSelf);
    }

    [Theory]
    [InlineData(1, "Scene_UserProfile")]
    [InlineData(2, "Scene_CustomWord")]
    [InlineData(3, "Scene_WrongWord")]
    [InlineData(4, "Scene_Rank")]
    [InlineData(5, "Scene_Store")]
    [InlineData(7, "Scene_Mission")]
    [InlineData(8, "Scene_ChanllengeMenu")]
    public void DownButtonsOpenTheirScreens(int button, string scene)
    {
        Menu();
        Run("tap Main_Menu.TapDownButton " + button);
        UntilLoaded();
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void GiftAsksForThePageThenPaysOnce()
    {
        Menu(("Money", 100));
        // Declining leaves FBGift at 0. Accepting opens the page and sets it to 1.
        Run("tap Main_Menu.TapGift", "wait 0.5", "tap Main_Menu.TapNoFB", "wait 0.5");
        Assert.Equal((0, false), (SavedInt("FBGift"), M.YesNoFBView.activeSelf));
        Run("tap Main_Menu.TapGift", "wait 0.5");
        Assert.True(M.YesNoFBView.activeSelf);
        Assert.Contains("open url:", Printed("tap Main_Menu.TapYesFB", "wait 0.5"));
        Assert.Equal(1, SavedInt("FBGift"));
        Run("tap Main_Menu.TapGift", "wait 0.5", "tap Main_Menu.TapGift", "wait 0.5");
        // The next tap pays: 100 + 2000 = 2100. The gift then hides and FBGift becomes −1, so the
        // second tap pays nothing.
        Assert.Equal((-1, 2100, false), (SavedInt("FBGift"), SavedInt("Money"), M.Gift.activeSelf));
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Menu();
        Run("key Escape", "wait 0.5");
        Assert.Contains("是否關閉遊戲？", Shown);
        Run("tap Main_Menu.TapAndroidExitAnswer false", "wait 0.5");
        Assert.False(M.ExitAPPYesNOView.activeSelf);
        // Answering false leaves the game running; only true ends it.
        Assert.False(Game.Ended);
        Run("key Escape", "wait 0.5");
        Assert.True(M.ExitAPPYesNOView.activeSelf);
        Run("tap Main_Menu.TapAndroidExitAnswer true");
        Assert.True(Game.Ended);
    }

    [Fact]
    public void FinishPercentagesAndCatTalk()
    {
        Menu(("Star_Ch0_St1", 3), ("Star_Mode2Ch0_St2", 3), ("Star_Mode4Ch0_St3", 3), ("Star_Ch1_St1", 3), ("Star_Mode4Ch6_St100", 3));
        // Mode 1 star keys carry no mode tag. Chapter 2 has no stars, so it shows 0.0%.
        Assert.Equal(("2.1%", "0.3%", "0.0%", "0.3%"), (M.FinishNum0.text, M.FinishNum1.text, M.FinishNum2.text, M.FinishNum6.text));
        Run("wait 3");
        Assert.True(M.CatTalkBuble.activeSelf);
        Assert.Contains(M.CatTalkText.text, MainCatTalkText.TextTW);
        // The bubble appears within 3 s and is gone 3.5 s later.
        Run("wait 3.5");
        Assert.False(M.CatTalkBuble.activeSelf);
    }
}
