/*
 * Plays spelling rounds in Scene_Game02 by tapping a letter button for each character, checking
 * that the buttons hold the word's letters and how right, wrong and timed-out words score and are
 * saved. StartRound goes through the loading scene with mode 2, and Spell reads the current word
 * from CorrectAnswerText and taps buttons by 1-based index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpellingTests : GameTest
{
    /// <summary>A mode-2 round from the loading screen, as the map's stage picker starts it.</summary>
    void StartRound()
    {
        GameData.GameMode = 2;
        Start("Scene_Loading", "wait 5");
        Assert.Equal("Scene_Game02", Scene);
    }

    string Word { get { return Find<Main_Game02>().CorrectAnswerText.text; } }

    /// <summary>Taps, for each letter, the first letter button that shows it.</summary>
    void Spell(string letters)
    {
        foreach (char c in letters)
        {
            // FindIndex is 0-based and the tap address is 1-based, so n is 0 only when no button
            // shows the letter; repeated letters look up the first match afresh.
            int n = Engine.FindAll<UI_SpellButton>().FindIndex(b => b.Alphabet.text == "" + c) + 1;
            Assert.True(n > 0, "no button for " + c);
            Run("tap UI_SpellButton#" + n + ".OnBtn");
        }
        // 2.1 seconds lets the scene move on before Word is read again.
        Run("wait 2.1");
    }

    [Fact]
    public void RoundSpelledRightSavesThreeStarsAndTheScore()
    {
        StartRound();
        for (int i = 0; i < 10; i++)
        {
            string word = Word;
            // The buttons hold exactly the word's letters, compared as sorted sequences so their
            // shuffled order does not matter.
            Assert.Equal(word.OrderBy(c => c), Engine.FindAll<UI_SpellButton>().SelectMany(b => b.Alphabet.text).OrderBy(c => c));
            Spell(word);
        }
        Run("wait 1");
        Assert.Equal(10, AnsResultData.CorrectCount);
        Assert.True(AnsResultData.score >= 850);
        Assert.Equal(AnsResultData.score, SavedInt("Score_Mode2Ch1_St1"));
        Assert.Equal(3, SavedInt("Star_Mode2Ch1_St1"));
        Assert.Equal(0, SavedInt("Star_Mode2Ch1_St2"));
    }

    [Fact]
    public void WrongSpellingAndTimeoutScoreNothingAndAreMarked()
    {
        StartRound();
        string wrong = Word;
        // Reversing keeps the letters but spells the word wrong; the NotEqual check fails the test
        // for a word that reads the same both ways.
        string typed = new string(wrong.Reverse().ToArray());
        Assert.NotEqual(wrong, typed);
        Spell(typed);
        Assert.Equal(0, AnsResultData.score);
        string late = Word;
        // One tap and then 10.2 seconds lets the second word time out.
        Run("tap UI_SpellButton.OnBtn", "wait 10.2");
        Assert.Equal(0, AnsResultData.score);
        for (int i = 2; i < 10; i++) Spell(Word);
        Run("wait 1");
        // Only the first two answers are false, and eight right words give 2 stars.
        Assert.Equal(new[] { false, false, true, true, true, true, true, true, true, true }, AnsResultData.AnsCorrect);
        Assert.Equal(8, AnsResultData.CorrectCount);
        Assert.Equal(AnsResultData.score, SavedInt("Score_Mode2Ch1_St1"));
        Assert.Equal(2, SavedInt("Star_Mode2Ch1_St1"));
        // Ordering by w == wrong puts the timed-out word first and the misspelled one last,
        // whatever order the list was saved in.
        Assert.Equal(new[] { late, wrong }, WrongWordData.WrongWord.EnglishList.OrderBy(w => w == wrong));
    }
}
