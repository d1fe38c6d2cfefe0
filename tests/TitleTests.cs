/*
 * Walks the title scene's naming flow: a new player types a name and confirms it to reach the
 * menu, a returning player with a saved RoleName skips naming, and the OK button depends on the
 * name's length and the leaderboard check box.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void NewPlayerNamesTheCharacterAndReachesTheMenu()
    {
        Start("Scene_Title", "wait 4", "tap Main_Title.NextScene", "type NameInputField Ann",
            "tap Main_Title.InputTextUpdate", "tap Main_Title.NameInputOK", "wait 2");
        Assert.Equal("Scene_Menu", Scene);
        PlayerPrefs.Reload();
        Assert.Equal("Ann", PlayerPrefs.GetString("RoleName"));
    }

    [Fact]
    public void OkNeedsTwoLettersAndLeaderboardConsent()
    {
        Start("Scene_Title", "wait 4", "tap Main_Title.NextScene", "type NameInputField A", "tap Main_Title.InputTextUpdate");
        Assert.False(Find<Main_Title>().btn_OK.interactable);
        Run("type NameInputField Al", "tap Main_Title.InputTextUpdate");
        Assert.True(Find<Main_Title>().btn_OK.interactable);
        // Unchecking the box disables OK even with a valid name, so the tap throws and nothing is
        // saved; checking it again re-enables OK.
        Run("tap Main_Title.tapCheckButton");
        Assert.Throws<System.InvalidOperationException>(() => Run("tap Main_Title.NameInputOK"));
        Run("wait 2");
        Assert.Equal(("Scene_Title", ""), (Scene, PlayerPrefs.GetString("RoleName")));
        Run("tap Main_Title.tapCheckButton");
        Assert.True(Find<Main_Title>().btn_OK.interactable);
    }

    [Fact]
    public void ReturningPlayerGoesStraightToTheMenu()
    {
        Prefs(("RoleName", "Bo"));
        Start("Scene_Title", "wait 4", "tap Main_Title.NextScene", "wait 2");
        Assert.Equal("Scene_Menu", Scene);
    }
}
