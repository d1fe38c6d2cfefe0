/*
 * Tests the store scene: the item list in the player's language, prices and sold-out marks,
 * cancelled and restored purchases, a purchase completed by CompletePurchaseForTest, and the Back
 * paths. OpenStore sets the GAME_PLATFORM environment variable and the prefs before starting the
 * menu or the word library and tapping through to Scene_Store. Item indexes are 0-based while
 * UI_StoreItem# addresses are 1-based, so #1 is Item(0) and #6 is Item(5).
 */
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>Opens the store as a player does, from the menu or from the word library.</summary>
    void OpenStore(string from = "Scene_Menu", string platform = null, params (string, object)[] prefs)
    {
        Environment.SetEnvironmentVariable("GAME_PLATFORM", platform);
        Prefs(prefs.Append(("RoleName", "Ann")).ToArray());
        // From the menu the store is bottom button 5; from the word library it is goToScene_Store.
        Start(from, "wait 3", from == "Scene_Menu" ? "tap Main_Menu.TapDownButton 5" : "tap Main_CustomWord.goToScene_Store", "wait 2");
        Assert.Equal("Scene_Store", Scene);
    }

    static Main_Store Store { get { return Find<Main_Store>(); } }
    static UI_StoreItem Item(int index) { return Store.StoreItems[index]; }

    [Fact]
    public void StoreShowsItemsInPlayersLanguageWithInventoryPricesAndSoldOut()
    {
        OpenStore(prefs: new (string, object)[] { ("Language", "CN"), ("buyTOEIC", 1) });
        string shown = Shown;
        foreach (string title in new[] { "开启六级常考单词②", "开启托业常考单词", "开启托福常考单词", "永久移除弹出式广告", "扩充所有单词本容量至200" })
            Assert.Contains("Title: " + title, shown);
        // Five items show the same price; the sixth, Item(2), is sold out and hides its price.
        Assert.Equal(5, shown.Split('\n').Count(l => l == "Price: NT$90"));
        // buyTOEIC 1 marks Item(2) as owned, with its sold-out image shown in place of the price.
        Assert.True(Item(2).SoldOut);
        Assert.True(Item(2).SoldOutImage.activeInHierarchy);
        Assert.False(Item(2).Price.gameObject.activeInHierarchy);
        Assert.All(new[] { 0, 1, 3, 4, 5 }, i => Assert.False(Item(i).SoldOut));
        Assert.Equal("CN", GameData.UserLanguage);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("IPhonePlayer")]
    public void UnpaidAnswerUnlocksNothingAndFreesTheScreen(string platform)
    {
        OpenStore(platform: platform);
        // An IOSStoreManager exists only when GAME_PLATFORM is set, here to IPhonePlayer.
        Assert.Equal(platform != null, Engine.FindAll<IOSStoreManager>().Any());
        // Buying puts up WaitingBlock; after Escape and a second the block is gone, nothing is
        // owned and buying shows the block again.
        Run("tap UI_StoreItem#1.OnBuyBtn");
        Assert.True(Store.WaitingBlock.activeSelf);
        Run("key Escape");
        Assert.Equal("Scene_Store", Scene);
        Run("wait 1");
        Assert.False(Store.WaitingBlock.activeSelf);
        Assert.False(Item(0).SoldOut);
        Assert.Equal(0, SavedInt("buyGEPT3"));
        Run("tap UI_StoreItem#1.OnBuyBtn");
        Assert.True(Store.WaitingBlock.activeSelf);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("IPhonePlayer")]
    public void RestoreFindsNothingOwned(string platform)
    {
        OpenStore(platform: platform);
        // With nothing bought, restore hides the block and marks no item sold out on either
        // platform.
        Run("tap Main_Store.OnRestoreBtn", "wait 1");
        Assert.False(Store.WaitingBlock.activeSelf);
        Assert.All(Store.StoreItems, i => Assert.False(i.SoldOut));
        Run("tap Main_Store.OnBackBtn", "wait 1");
        Assert.Equal("Scene_Menu", Scene);
    }

    [Fact]
    public void PurchaseMadeToSucceedUnlocksChapterAndWordSpace()
    {
        OpenStore();
        Run("tap UI_StoreItem#6.OnBuyBtn");
        // Item(5) is the word-space item: completing it raises WordMaxCount to 200 and saves
        // buySPACE.
        GoogleIABManager.CompletePurchaseForTest(Item(5).ProductID);
        Run("wait 1");
        Assert.Equal(200, GameData.WordMaxCount);
        Assert.Equal(1, SavedInt("buySPACE"));
        Run("tap UI_StoreItem#1.OnBuyBtn");
        GoogleIABManager.CompletePurchaseForTest(Item(0).ProductID);
        Run("wait 1");
        // Item(0) unlocks only its own book: buyGEPT3 is saved, buyGEPT4 is not, and the menu
        // locks follow.
        Assert.Equal(1, SavedInt("buyGEPT3"));
        Assert.True(Item(0).SoldOut);
        Assert.False(Item(0).Price.gameObject.activeInHierarchy);
        Assert.Equal(0, SavedInt("buyGEPT4"));
        Run("tap Main_Store.OnBackBtn", "wait 1");
        Assert.Equal("Scene_Menu", Scene);
        Assert.False(Find<Main_Menu>().LockGept3.activeSelf);
        Assert.True(Find<Main_Menu>().LockGept4.activeSelf);
    }

    [Theory]
    [InlineData("Scene_Menu", "tap Main_Store.OnBackBtn")]
    [InlineData("Scene_CustomWord", "key Escape")]
    public void BackReturnsWhereThePlayerCameFrom(string from, string back)
    {
        // The store returns to the scene that opened it, by OnBackBtn from the menu and by Escape
        // from the word library.
        OpenStore(from);
        Run(back, "wait 1");
        Assert.Equal(from, Scene);
    }
}
