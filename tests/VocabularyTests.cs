/*
 * Checks the vocabulary loader against the tab-separated book files under
 * Resources/VocabularyData, whose five columns hold the English word, the TW meaning and
 * description and the CN meaning and description. Book reads one chapter-book file into rows of
 * fields, and each test compares VocabularyData's lists with those rows.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class VocabularyTests : GameTest
{
    static string[][] Book(int chapter, int book)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "VocabularyData", "chapter" + chapter + "-" + book + ".txt");
        // Rows split on \n only, so a trailing newline leaves a one-field row, which the size test
        // rejects.
        return File.ReadAllText(file).Split('\n').Select(l => l.Split('\t')).ToArray();
    }

    [Theory]
    [InlineData(2, 25, 2, 40)]
    [InlineData(0, 70, 4, 90)]
    [InlineData(6, 100, 5, 190)]
    public void StageAnswersAreTheTenLinesOfItsBookWithThirtyWrongMeanings(int chapter, int stage, int book, int first)
    {
        GameData.UserLanguage = "TW";
        VocabularyData data = new VocabularyData();
        data.LoadData(chapter, stage);
        string[][] lines = Book(chapter, book);
        // The answers are shuffled, so both sides are sorted before comparing.
        Assert.Equal(lines.Skip(first).Take(10).Select(l => l[0]).OrderBy(w => w), data.EnglishList.OrderBy(w => w));
        for (int i = 0; i < 10; i++)
        {
            string[] line = lines.First(l => l[0] == data.EnglishList[i]);
            Assert.Equal(line[1], data.ChineseList[i]);
            Assert.Equal(line[2], data.DescriptionList[i]);
        }
        // The distractors hold at least 30 meanings and share no English word with the answers.
        Assert.True(data.OtherChineseList.Count >= 30);
        Assert.DoesNotContain(data.OtherEnglishList, w => data.EnglishList.Contains(w));
    }

    [Fact]
    public void ChineseSimplifiedTakesItsOwnColumns()
    {
        GameData.UserLanguage = "CN";
        VocabularyData data = new VocabularyData();
        data.LoadData(1, 1);
        string[][] lines = Book(1, 1);
        for (int i = 0; i < 10; i++)
        {
            string[] line = lines.First(l => l[0] == data.EnglishList[i]);
            Assert.Equal(line[3], data.ChineseList[i]);
            Assert.Equal(line[4], data.DescriptionList[i]);
        }
        // Every distractor meaning comes from the CN column of the same book.
        Assert.All(data.OtherChineseList, m => Assert.Contains(lines, l => l[3] == m));
        // Resetting to TW keeps this static setting from leaking into later tests.
        GameData.UserLanguage = "TW";
    }

    [Fact]
    public void ChallengeSetDrawsTwentyAnswersAndSeventyOthersFromTheWholeBook()
    {
        VocabularyData data = new VocabularyData();
        data.LoadChallengeData(1, 1);
        var words = Book(1, 1).Select(l => l[0]).ToList();
        // Challenge data takes 20 answers and 70 distractors, 90 distinct words, from anywhere in
        // the book.
        Assert.Equal(20, data.EnglishList.Count);
        Assert.Equal(70, data.OtherEnglishList.Count);
        Assert.Equal(90, data.EnglishList.Concat(data.OtherEnglishList).Distinct().Count());
        Assert.All(data.EnglishList.Concat(data.OtherEnglishList), w => Assert.Contains(w, words));
    }

    [Fact]
    public void EveryChapterBookIsFullAndNoWordRepeatsInAChapter()
    {
        for (int chapter = 0; chapter <= 6; chapter++)
        {
            var words = new System.Collections.Generic.List<string>();
            for (int book = 1; book <= (chapter == 0 ? 4 : 5); book++)
            {
                string[][] lines = Book(chapter, book);
                // Chapters 1 to 6 have five books of 200 lines and chapter 0 four, its last
                // holding 100; every line needs five non-blank fields, and words are trimmed and
                // lower-cased so case or spacing cannot hide a repeat within a chapter.
                Assert.Equal(chapter == 0 && book == 4 ? 100 : 200, lines.Length);
                Assert.All(lines, l => Assert.True(l.Length == 5 && l.All(f => f.Trim().Length > 0), string.Join("|", l)));
                words.AddRange(lines.Select(l => l[0].Trim().ToLowerInvariant()));
            }
            Assert.Equal(words.Count, words.Distinct().Count());
        }
    }
}
