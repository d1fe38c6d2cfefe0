/*
 * Drives challenge mode end to end through the scene script. Each test seeds player prefs, opens
 * the challenge lobby, enters a round and steers it with tap, wait and key commands. It then
 * checks the scene, the round's state, the saved prefs and the printed output. The round object G
 * is looked up afresh on each use, so it follows scene reloads. Ask polls until a question is up,
 * and Answer builds on Ask, tapping either the right choice or the one after it.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ChallengeTests : GameTest
{
    const string Enter = "tap Main_ChallengeMenu.StartChanllenge";
    static Main_Game03 G { get { return Engine.FindAll<Main_Game03>().FirstOrDefault(); } }

    /// <summary>Waits until the round asks a question.</summary>
    void Ask()
    {
        // Polls at most 300 times, 0.1 s apart, which is about 30 seconds of game time. G may be
        // null while a scene loads, and if the loop runs out, the assert after it fails.
        for (int i = 0; i < 300 && G?.MyProcess != Main_Game03.Process.Question; i++) Run("wait 0.1");
        Assert.Equal(Main_Game03.Process.Question, G.MyProcess);
    }

    /// <summary>
    /// Reads the round's private index of the correct choice by reflection, so the value means
    /// something only while a question is shown.
    /// </summary>
    int AnswerId { get { return (int)typeof(Main_Game03).GetField("AnswerId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(G); } }

    /// <summary>
    /// A wrong tap picks the next choice, wrapping modulo 4: with AnswerId 3 it taps 0. The extra
    /// commands in first run after the question appears and before the tap, and the 2 second wait
    /// lets the answer play out.
    /// </summary>
    void Answer(bool right, params string[] first) { Ask(); Run(first); Run("tap Main_Game03.OnAnswerBtn " + (right ? AnswerId : (AnswerId + 1) % 4), "wait 2"); }

    /// <summary>Enters the round free from the lobby, as a player does.</summary>
    void Play(params (string, object)[] prefs)
    {
        if (prefs.Length > 0) Prefs(prefs);
        Start("Scene_ChanllengeMenu", "wait 1", Enter);
    }

    /// <summary>
    /// Word and dialogue tables are tab-separated lines, read relative to the working directory.
    /// </summary>
    static string[] Lines(string file) { return File.ReadAllLines("Resources/" + file + ".txt"); }

    [Fact]
    public void FreeEntryOnceADayThenFeeThenNotEnoughCoins()
    {
        // With these prefs the first entry costs nothing, so Money stays 250. The second entry
        // takes 200, leaving 50, and the third is refused for lack of coins.
        Play(("Money", 250), ("FirstCha", 1), ("OldChanllengeDay", 0));
        Run("wait 0.5");
        Assert.Equal("Scene_Loading", Scene);
        Assert.Equal(3, GameData.GameMode);
        Assert.Equal(250, PlayerPrefs.GetInt("Money"));
        Run("wait 1");
        Assert.Equal("Scene_Game03", Scene);
        Run("tap Main_Game03.ExitScene", "wait 1", Enter, "wait 1");
        Assert.Equal(50, SavedInt("Money"));
        Assert.Equal("Scene_Loading", Scene);
        Run("wait 1", "tap Main_Game03.ExitScene", "wait 1", Enter, "wait 1");
        Assert.Equal("Scene_ChanllengeMenu", Scene);
        Assert.Contains("message: 貓金幣不足！", Shown);
        Assert.Contains("Money: 50", Shown);
    }

    [Theory]
    [InlineData("tap Main_ChallengeMenu.TapExit", "Scene_Menu")]
    [InlineData("key Escape", "Scene_Menu")]
    [InlineData("tap Main_ChallengeMenu.TapToRank", "Scene_Rank")]
    public void LobbyExits(string command, string scene)
    {
        Prefs(("LimitLevel", 12));
        Start("Scene_ChanllengeMenu", "wait 1");
        Assert.Contains("LevelNember: 12", Shown);
        Run(command, "wait 0.2");
        Assert.Equal(scene, Scene);
        // The flag is expected to be set only when the lobby is left for the rank scene.
        Assert.Equal(scene == "Scene_Rank", GameData.ChanllengeToRank);
    }

    [Fact]
    public void RunOfMeaningsWithBreakEndsOnWrongAnswerAndSavesRecord()
    {
        Play(("LimitLevel", 20));
        for (int n = 1; n <= 20; n++)
        {
            Ask();
            // Questions 1 to 10 come from chapter1-1 and 11 to 20 from chapter1-2: (n - 1) / 10 is
            // 0 for n = 10 and 1 for n = 11. The shown word is matched in column 0, and its
            // meaning in column 1 must sit on the correct choice.
            string meaning = Lines("VocabularyData/chapter1-" + (1 + (n - 1) / 10))
                .Select(l => l.Split('\t')).First(f => f[0] == G.Question.text)[1];
            Assert.Equal(meaning, G.AnswerText[AnswerId].text);
            Answer(true);
        }
        // After 20 right answers the round waits on a break screen showing 20. Continue resumes,
        // and the first wrong answer ends the run at 21, which is saved as LimitLevel.
        Run("wait 3");
        Assert.Equal(Main_Game03.Process.wait, G.MyProcess);
        Assert.Equal("20", G.BreakTimeViewNumber.text);
        Run("tap Main_Game03.Continue");
        Answer(false);
        Run("wait 1");
        Assert.True(G.GameOverView.activeSelf);
        Assert.Equal("21", G.GameOverViewNumber.text);
        Assert.Equal(21, SavedInt("LimitLevel"));
    }

    [Fact]
    public void AdContinuesThreeTimesThenTheButtonGoes()
    {
        Play();
        // The fourth wrong answer is expected to hide the continue button, so only three ad
        // continues are possible, and the lobby then shows 4 as the level reached.
        for (int over = 1; over <= 4; over++)
        {
            Answer(false);
            Run("wait 1");
            Assert.Equal(over.ToString(), G.GameOverViewNumber.text);
            Assert.Equal(over < 4, G.ContinueButton.activeSelf);
            if (over < 4) Run("tap Main_Game03.showRewardADS");
        }
        Run("tap Main_Game03.ExitScene", "wait 1");
        Assert.Equal("Scene_ChanllengeMenu", Scene);
        Assert.Contains("LevelNember: 4", Shown);
    }

    [Theory]
    [InlineData("TW", 0)]
    [InlineData("CN", 4)]
    public void CatSaysTheLineOfTheGradeInTheLanguage(string language, int first)
    {
        Play(("Language", language));
        string[] lines = Lines("ETCData/CatDialogue_Game");
        Answer(true);
        // The expected text may be any tab-separated entry of the row. Rows first + 1, first + 2
        // and first + 3 follow a first right answer, a second right answer and a wrong answer; TW
        // rows start after index 0 and CN rows after index 4.
        Assert.Contains(G.CatDialogText.text, lines[first + 1].Split('\t'));
        Answer(true, "wait 2");
        Assert.Contains(G.CatDialogText.text, lines[first + 2].Split('\t'));
        Answer(false);
        Assert.Contains(G.CatDialogText.text, lines[first + 3].Split('\t'));
    }
}
