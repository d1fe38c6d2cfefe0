using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    static UI_MissionButton Button(int n) { return Engine.FindAll<UI_MissionButton>()[n - 1]; }

    static string[] Meanings(string file)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Resources", "VocabularyData", file + ".txt");
        return File.ReadAllText(path).Split('\n').Select(l => l.Split('\t')[1]).ToArray();
    }

    [Theory]
    [InlineData("TW", "服飾類1")]
    [InlineData("CN", "服饰类1")]
    public void GridShowsEachMissionsNameIconStarsLockAndTheShareOfStarsWon(string language, string name)
    {
        Prefs(("Language", language), ("NewMission22", 1), ("Star_Mission22", 2), ("Star_Mission5", 1));
        Start("Scene_Mission", "wait 1", "tap Main_Mission.TapPage 2");
        UI_MissionButton open = Button(2), locked = Button(1);
        Assert.Equal(name, open.Name.text);
        Assert.Equal("LoadImage/MissionIcons/M8", open.BG.sprite.name);
        Assert.Same(open.StarSprite[2], open.StageStar.sprite);
        Assert.False(open.LockIcon.activeSelf);
        Assert.True(locked.LockIcon.activeSelf);
        Assert.Equal(21, locked.ButtonNum);
        Assert.Contains("PercentText: 1.0%", Shown);
    }

    [Fact]
    public void LockedMissionIsBoughtForItsRisingPrice()
    {
        Prefs(("Money", 700), ("NewMissionBoughtNum", 3));
        Start("Scene_Mission", "wait 1", "tap UI_MissionButton#5.OnBtn", "wait 1");
        Assert.Contains("是否使用650貓金幣", Shown);
        Run("tap Main_Mission.TapYesBuy", "wait 1");
        Assert.Equal(50, SavedInt("Money"));
        Assert.Equal(1, SavedInt("NewMission5"));
        Assert.Equal(4, SavedInt("NewMissionBoughtNum"));
        Assert.False(Button(5).LockIcon.activeSelf);
        Assert.Contains("Money: 50", Shown);
    }

    [Fact]
    public void TooFewCoinsOrNoLeaveTheMissionLocked()
    {
        Prefs(("Money", 499));
        Start("Scene_Mission", "wait 1", "tap UI_MissionButton#1.OnBtn", "tap Main_Mission.TapYesBuy");
        Assert.Contains("message: 貓金幣不足!", Shown);
        Run("wait 2", "tap UI_MissionButton#1.OnBtn", "tap Main_Mission.TapNoBuy");
        Assert.False(Find<Main_Mission>().YesNoView.activeSelf);
        Assert.Equal(499, SavedInt("Money"));
        Assert.Equal(0, SavedInt("NewMission1"));
        Assert.True(Button(1).LockIcon.activeSelf);
    }

    [Fact]
    public void OpenMissionShowsItsRecordAndItsRoundSavesTheNewRecord()
    {
        Prefs(("NewMission4", 1), ("Score_Mission4", 880), ("Star_Mission4", 2));
        Start("Scene_Mission", "wait 1", "tap UI_MissionButton#4.OnBtn");
        Main_Mission m = Find<Main_Mission>();
        Assert.Contains("MenuMissionName: 天氣類1\nScore: 880", Shown);
        Assert.True(m.MenuStar2.activeSelf);
        Assert.False(m.MenuStar3.activeSelf);
        Run("tap Main_Mission.CloseStartMenu");
        Assert.False(m.StartMenu.activeSelf);
        Run("tap UI_MissionButton#4.OnBtn", "tap Main_Mission.tapStartMisson", "wait 6");
        Assert.Equal(("Scene_Game01", 9, 4, 1), (Scene, GameData.Chapter, GameData.Stage, GameData.GameMode));
        for (int q = 0; q < 10; q++)
        {
            Main_Game01 g = Find<Main_Game01>();
            Run("tap Main_Game01.OnAnswerBtn " + Array.FindIndex(g.AnswerText, t => t.text == g.CorrectAnswerText.text), "wait 3");
        }
        Run("wait 5", "tap UI_ResultPage.ResultNext", "wait 2", "tap UI_ResultPage.WordReviewNext", "wait 2");
        Assert.Equal("Scene_Mission", Scene);
        Assert.Equal(1000, SavedInt("Score_Mission4"));
        Assert.Equal(3, SavedInt("Star_Mission4"));
        Assert.Contains("PercentText: 1.0%", Shown);
    }

    [Theory]
    [InlineData("tap Main_Mission.Exit")]
    [InlineData("key Escape")]
    public void ExitAndBackReturnToTheMenu(string command)
    {
        Start("Scene_Mission", "wait 1", command, "wait 1");
        Assert.Equal("Scene_Menu", Scene);
    }

    [Theory]
    [InlineData(1, 2, 3)]
    [InlineData(5, 6, 4)]
    [InlineData(66, 64, 65)]
    [InlineData(80, 0, 0)]
    public void MissionDrawsTenOfItsWordsAndThirtyMeaningsFromItsGroupsOtherTwo(int stage, int first, int second)
    {
        GameData.UserLanguage = "TW";
        VocabularyData data = new VocabularyData();
        data.LoadData_mission(stage);
        string path = Path.Combine(AppContext.BaseDirectory, "Resources", "VocabularyData", "mission-" + stage + ".txt");
        var words = File.ReadAllText(path).Split('\n').Select(l => l.Split('\t')[0]);
        Assert.Equal(10, data.EnglishList.Distinct().Count(w => words.Contains(w)));
        Assert.Equal(30, data.OtherChineseList.Count);
        if (stage > 66)
        {
            var books = from c in new[] { 4, 5 } from b in Enumerable.Range(1, 4) select Meanings("chapter" + c + "-" + b);
            Assert.Contains(books, m => data.OtherChineseList.All(m.Contains));
            return;
        }
        string[] one = Meanings("mission-" + first), two = Meanings("mission-" + second);
        Assert.All(data.OtherChineseList, w => Assert.True(one.Contains(w) || two.Contains(w), w));
        Assert.Contains(data.OtherChineseList, w => !two.Contains(w));
        Assert.Contains(data.OtherChineseList, w => !one.Contains(w));
    }

    [Fact]
    public void MissionFilesEndingInANewlineReadAsWithout()
    {
        string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "VocabularyData");
        var files = new[] { 1, 2, 3 }.ToDictionary(n => Path.Combine(dir, "mission-" + n + ".txt"), n => File.ReadAllText(Path.Combine(dir, "mission-" + n + ".txt")));
        string[] meanings = Meanings("mission-2").Concat(Meanings("mission-3")).ToArray();
        try
        {
            foreach (var f in files) File.WriteAllText(f.Key, f.Value + "\n");
            for (int i = 0; i < 5; i++)
            {
                VocabularyData data = new VocabularyData();
                data.LoadData_mission(1);
                Assert.DoesNotContain("", data.EnglishList);
                Assert.All(data.OtherChineseList, w => Assert.Contains(w, meanings));
            }
        }
        finally
        {
            foreach (var f in files) File.WriteAllText(f.Key, f.Value);
        }
    }
}
