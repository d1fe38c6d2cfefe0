/*
 * Exercises the word library, the mistakes list and quizzes on custom words by writing JSON book
 * files into DataPath before a scene starts and reading them back after. Book gives each word the
 * meaning "c" plus the word and the description "d" plus it, which PlayRound relies on to find the
 * right option. W names words w00, w01 and so on in insertion order, and Newest reverses them
 * because both lists show the latest word first. Lists page in 40 rows, so 45 words give 40 on
 * page one and the five oldest on page two.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class WordBookTests : GameTest
{
    /// <summary>
    /// D2 keeps names two digits wide, so W(12) ends at w11 and sorting by text keeps insertion
    /// order.
    /// </summary>
    static string[] W(int n) { return Enumerable.Range(0, n).Select(i => "w" + i.ToString("D2")).ToArray(); }
    static string[] Newest(int n) { return W(n).Reverse().ToArray(); }

    void Book(string file, params string[] words)
    {
        File.WriteAllText(Path.Combine(DataPath, file), JsonSerializer.Serialize(new
            { EnglishList = words, ChineseList = words.Select(w => "c" + w), DescriptionList = words.Select(w => "d" + w) }));
    }

    string[] Saved(string file)
    {
        // Only EnglishList is read, in stored order, which is the insertion order and not the
        // on-screen order.
        return JsonDocument.Parse(File.ReadAllText(Path.Combine(DataPath, file))).RootElement
            .GetProperty("EnglishList").EnumerateArray().Select(e => e.GetString()).ToArray();
    }

    static string[] Rows() { return Engine.FindAll<UI_CustomWord>().Select(r => r.CustomWord.text).ToArray(); }
    static string[] WrongRows() { return Engine.FindAll<UI_WrongWord>().Select(r => r.WrongWord.text).ToArray(); }
    void OpenMistakes(params string[] commands)
    {
        // Menu button 3 opens the mistakes list.
        Start("Scene_Menu", "wait 1", "tap Main_Menu.TapDownButton 3", "wait 1");
        Run(commands);
    }

    static Main_CustomWord Lib { get { return Find<Main_CustomWord>(); } }


    /// <summary>Plays a round as a player who knows the book's words (right) or lets each clock run out; returns the asked words.</summary>
    string[] PlayRound(bool right)
    {
        var asked = new System.Collections.Generic.List<string>();
        // Polls every 0.1 seconds, up to 5000 times, until ten distinct questions are seen; a
        // question stays up across several polls, so a word already recorded is skipped.
        for (int n = 0; n < 5000 && asked.Count < 10; n++, Run("wait 0.1"))
        {
            var g1 = Engine.FindAll<Main_Game01>().FirstOrDefault(); var g4 = Engine.FindAll<Main_Game04>().FirstOrDefault();
            // When no Game01 script exists the Game04 one is used, so one of them must exist or
            // this line throws.
            if (g1 != null ? g1.MyProcess != Main_Game01.Process.Question : g4.MyProcess != Main_Game04.Process.Question) continue;
            string word = (g1 != null ? g1.Question : g4.Question).text;
            if (asked.Contains(word)) continue;
            asked.Add(word);
            // With right false nothing is tapped and each question's clock runs out.
            int i = (g1 != null ? g1.AnswerText : g4.AnswerText).Select(t => t.text).ToList().IndexOf("c" + word);
            if (right) Run("tap " + (g1 != null ? "Main_Game01" : "Main_Game04") + ".OnAnswerBtn " + i);
        }
        return asked.ToArray();
    }

    void AsksTenOf(string[] words)
    {
        string[] asked = PlayRound(true);
        Assert.Equal(10, asked.Length);
        // Subset checks only that the ten asked words come from the book, not that the whole book
        // is asked.
        Assert.Subset(words.ToHashSet(), asked.ToHashSet());
    }

    [Fact]
    public void LibraryShowsCountsPagesNewestFirstAndClosesAnEmptyBook()
    {
        // buySPACE raises each book's capacity to 200, and with HowManyBookBuy 1 a third book,
        // here empty, is listed.
        Prefs(("buySPACE", 1), ("HowManyBookBuy", 1));
        Book("CustomWordData.txt", W(45)); Book("WrongWords.txt", W(3));
        Start("Scene_CustomWord", "wait 1");
        Assert.Equal(new[] { "45/200", "3/200", "0/200" }, new[] { Lib.bookWordNumA.text, Lib.bookWordNumB.text, Lib.bookWordNumC.text });
        Run("tap Main_CustomWord.OpenBook 1");
        // Page one holds w44 down to w05 and page two w04 down to w00.
        Assert.Equal(Newest(45).Take(40), Rows());
        Run("tap Main_CustomWord.TabPageButton 2");
        Assert.Equal(Newest(5), Rows());
        Run("tap Main_CustomWord.closeBook", "tap Main_CustomWord.OpenBook 3");
        // The empty book shows a message and after 1.5 seconds falls back to the book view with no
        // list.
        Assert.Contains("無任何單字", Shown);
        Run("wait 1.5");
        Assert.True(Lib.bookView.activeSelf);
        Assert.False(Lib.scrollView.activeSelf);
    }

    [Fact]
    public void SortListsAToZAndBackNewestFirstAndDeletesTheTappedWord()
    {
        Book("CustomWordData.txt", "pear", "apple", "fig");
        Start("Scene_CustomWord", "wait 1", "tap Main_CustomWord.OpenBook 1", "tap Main_CustomWord.SortWithABC");
        Assert.Equal(new[] { "apple", "fig", "pear" }, Rows());
        // In A-to-Z order row 2 is fig; after deleting it the file keeps insertion order, pear
        // then apple, and the time sort shows that newest first.
        Run("tap UI_CustomWord#2.OnDelWordBtn", "tap Main_CustomWord.NewDeleteWord");
        Assert.Equal(new[] { "apple", "pear" }, Rows());
        Assert.Equal(new[] { "pear", "apple" }, Saved("CustomWordData.txt"));
        Run("tap Main_CustomWord.SortWithTime");
        Assert.Equal(new[] { "apple", "pear" }, Rows());
    }

    [Fact]
    public void WordMenuDeletesMovesPlaysAndLooksUp()
    {
        Prefs(("HowManyBookBuy", 1));
        Book("CustomWordData.txt", W(12));
        // Row 1 is the newest word, w11, so deleting it leaves W(11).
        Start("Scene_CustomWord", "wait 1", "tap Main_CustomWord.OpenBook 1", "tap UI_CustomWord#1.OnDelWordBtn", "tap Main_CustomWord.NewDeleteWord");
        Assert.Equal(W(11), Saved("CustomWordData.txt"));
        // The next newest, w10, moves to user book 1 and leaves book one; w09 then becomes row 1
        // for the voice and the lookup.
        Run("tap UI_CustomWord#1.OnDelWordBtn", "tap Main_CustomWord.MoveToUserBook 1");
        Assert.Equal(W(10), Saved("CustomWordData.txt"));
        Assert.Equal(new[] { "w10" }, Saved("UserWordData1.txt"));
        Assert.Equal("移動單字成功 !", Lib.WordFunMessage.text);
        Assert.Contains("sound: Sound/Voice/w09", Printed("tap UI_CustomWord#1.OnPlayVoiceBtn"));
        Assert.Contains("open url: https://tw.dictionary.yahoo.com/dictionary?p=w09",
            Printed("tap UI_CustomWord#1.OnDelWordBtn", "tap Main_CustomWord.OnShowDetailONWeb"));
        Run("tap Main_CustomWord.CloseWordFucView");
        Assert.False(Lib.WordFunctionView.activeSelf);
    }

    [Theory]
    [InlineData(1, "此單字本已存在此單字 !")]
    [InlineData(40, "單字本空間已滿 !")]
    public void MoveIntoABookThatHasTheWordOrIsFullKeepsIt(int inBook, string message)
    {
        Prefs(("HowManyBookBuy", 1));
        // inBook 1 puts w11, the word row 1 will move, already in user book 1; 40 words fill it
        // without the space purchase. Either way both books keep their words.
        Book("CustomWordData.txt", W(12)); Book("UserWordData1.txt", Enumerable.Range(11, inBook).Select(i => "w" + i).ToArray());
        Start("Scene_CustomWord", "wait 1", "tap Main_CustomWord.OpenBook 1", "tap UI_CustomWord#1.OnDelWordBtn", "tap Main_CustomWord.MoveToUserBook 1");
        Assert.Equal(message, Lib.WordFunMessage.text);
        Assert.Equal(W(12), CustomWordData.CustomWord.EnglishList);
        Assert.Equal(inBook, UserWordData1.UserWord1.EnglishList.Count);
    }

    [Fact]
    public void QuizOnABookNeedsTenWordsThenAsksItsWordsAndReturns()
    {
        Prefs(("HowManyBookBuy", 1));
        Book("CustomWordData.txt", W(12)); Book("UserWordData1.txt", W(9));
        Start("Scene_CustomWord", "wait 1", "tap Main_CustomWord.OpenBook 3", "tap Main_CustomWord.ShowSelectMode");
        Assert.Contains("開始測驗需10個以上單字", Shown);
        // Book 3 has fewer than ten words and is refused; book 1, with twelve, starts a
        // Scene_Game01 round on chapter 7.
        Run("tap Main_CustomWord.closeBook", "tap Main_CustomWord.OpenBook 1", "tap Main_CustomWord.ShowSelectMode", "tap Main_CustomWord.tapGameMode1", "wait 1.5");
        Assert.Equal("Scene_Game01", Scene);
        Assert.Equal(7, GameData.Chapter);
        AsksTenOf(W(12));
        // A round started from the library returns there after the result and review pages.
        Run("wait 6", "tap UI_ResultPage.ResultNext", "wait 3", "tap UI_ResultPage.WordReviewNext", "wait 1");
        Assert.Equal("Scene_CustomWord", Scene);
    }

    [Fact]
    public void BuyingABookChargesItsPriceUntilCoinsRunOutAndTheStoreReturnsHere()
    {
        Prefs(("Money", 24000));
        // The first book costs 10000 coins (24000 to 14000); the second is priced 15000, more than
        // is left, so it is refused and the count stays 1.
        Start("Scene_CustomWord", "wait 1", "tap Main_CustomWord.TapBuyBookBtn", "tap Main_CustomWord.TapYES");
        Assert.Equal(1, SavedInt("HowManyBookBuy"));
        Assert.Equal(14000, SavedInt("Money"));
        Run("wait 1", "tap Main_CustomWord.TapBuyBookBtn");
        Assert.Contains("15000", Shown);
        Run("tap Main_CustomWord.TapYES");
        Assert.Contains("貓金幣不足", Shown);
        Assert.Equal(1, SavedInt("HowManyBookBuy"));
        Run("wait 1", "tap Main_CustomWord.goToScene_Store", "wait 1");
        Assert.Equal("Scene_Store", Scene);
        Run("tap Main_Store.OnBackBtn", "wait 1");
        Assert.Equal("Scene_CustomWord", Scene);
    }

    [Fact]
    public void MistakesListPagesDeletesPlaysAndGoesBack()
    {
        Prefs(("buySPACE", 1));
        Book("WrongWords.txt", W(45));
        OpenMistakes();
        Assert.Equal(Newest(45).Take(40), WrongRows());
        Assert.Equal("45/200", Find<Main_WrongWord>().WordCountText.text);
        Run("tap Main_WrongWord.TabPage2");
        Assert.Equal(Newest(5), WrongRows());
        Assert.Contains("sound: Sound/Voice/w04", Printed("tap UI_WrongWord#1.OnPlayVoiceBtn"));
        // Deleting from the mistakes list takes one tap and removes w04 from the file, keeping the
        // others' order.
        Run("tap UI_WrongWord#1.OnDelWordBtn");
        Assert.Equal(Newest(4), WrongRows());
        Assert.Equal(W(45).Where(w => w != "w04"), Saved("WrongWords.txt"));
        Run("tap Main_WrongWord.TabPage1", "tap Main_WrongWord.OnBackBtn", "wait 1");
        Assert.Equal("Scene_Menu", Scene);
    }

    [Theory]
    [InlineData(1, "Scene_Game01")]
    [InlineData(4, "Scene_Game04")]
    public void MistakesQuizAsksTheMistakes(int mode, string scene)
    {
        Book("WrongWords.txt", W(12));
        OpenMistakes();
        GameData.GameMode = mode;
        Run("tap Main_WrongWord.OnToGameBtn", "wait 1.5");
        Assert.Equal(scene, Scene);
        // Mistakes quizzes run as chapter 8 in the mode set before OnToGameBtn.
        Assert.Equal(8, GameData.Chapter);
        AsksTenOf(W(12));
    }

    [Fact]
    public void MistakesQuizCountsTheWordsLeftAfterDeleting()
    {
        Book("WrongWords.txt", W(12));
        // Three deletions leave nine words, under ten, so the quiz is refused and the scene stays.
        OpenMistakes("tap UI_WrongWord#1.OnDelWordBtn", "tap UI_WrongWord#1.OnDelWordBtn", "tap UI_WrongWord#1.OnDelWordBtn",
            "tap Main_WrongWord.OnToGameBtn", "wait 1");
        Assert.Equal("Scene_WrongWord", Scene);
        Assert.Contains("開始測驗需10個以上單字", Shown);
    }

    [Fact]
    public void BuyingTenSlotsRaisesTheCapacityTwiceAtMostAndPagesReachTheWordsPast40()
    {
        Prefs(("Money", 8000));
        Book("WrongWords.txt", W(40));
        // Ten slots cost 3000 coins (8000 to 5000) and add 10 to the 40-word base.
        OpenMistakes("tap Main_WrongWord.TapAddSpace", "tap Main_WrongWord.TapYES");
        // The file grows to 45 after the purchase so the refreshed list has words past 40 to page
        // to.
        Book("WrongWords.txt", W(45));
        Run("wait 1.5");
        Assert.Equal("45/50", Find<Main_WrongWord>().WordCountText.text);
        Assert.Equal(5000, SavedInt("Money"));
        Assert.True(Find<Main_WrongWord>().PageBtnObj.activeSelf && Find<Main_WrongWord>().Page2Btn.interactable);
        Run("tap Main_WrongWord.TabPage2");
        Assert.Equal(Newest(5), WrongRows());
        // A second purchase brings capacity to 60 and MoneySpace to 2; a third is refused with a
        // message.
        Run("tap Main_WrongWord.TapAddSpace", "tap Main_WrongWord.TapYES", "wait 1.5", "tap Main_WrongWord.TapAddSpace");
        Assert.Equal("45/60", Find<Main_WrongWord>().WordCountText.text);
        Assert.Contains("更多空間請至遊戲商店購買", Shown);
        Assert.Equal(2, SavedInt("MoneySpace"));
        // The library's book 2 shows the same capacity and paging as the mistakes list.
        Run("wait 1", "tap Main_WrongWord.OnBackBtn", "wait 1", "tap Main_Menu.TapDownButton 2", "wait 1", "tap Main_CustomWord.OpenBook 2");
        Assert.Equal("45/60", Lib.bookWordNumB.text);
        Assert.True(Lib.PageBtnObj.activeSelf && Lib.Page2Btn.interactable);
        Run("tap Main_CustomWord.TabPageButton 2");
        Assert.Equal(Newest(5), Rows());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void WrongAnswersFillTheMistakesListToItsCapacityDroppingTheOldest(int slots)
    {
        Prefs(("MoneySpace", slots));
        Book("WrongWords.txt", W(40));
        Start("Scene_Game01");
        string[] missed = PlayRound(false);
        Run("wait 12");
        // At most 40 + 10 × slots words stay, oldest dropped first: with no slots, 40 + 10 missed
        // = 50 lose the first 10; with one slot all 50 stay.
        int max = 40 + 10 * slots;
        Assert.Equal(W(40).Concat(missed).Skip(50 - max), WrongWordData.WrongWord.EnglishList);
    }
}
