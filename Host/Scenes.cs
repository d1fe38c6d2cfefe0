// The host's scene table: for each scene the scripts at its root and the few inspector values the code needs.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scenes by name for the Engine. Build attaches a scene's root script and then sets up
/// buttons and parenting, while Shut maps a tapped method to the button that would call it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These values are passed to AddRoot for each of the four game scenes and are keyed by field
    /// name, for example Cats 8 and AnswerBtn 4.
    /// </summary>
    static readonly Dictionary<string, int> Game = new Dictionary<string, int>
    {
        ["Cats"] = 8, ["TimeBarSprite"] = 4, ["AnswerBtn"] = 4, ["AnswerText"] = 4, ["AnswerBG"] = 2,
        ["AnsResultSprite"] = 3, ["UIStar"] = 3, ["SE_Star"] = 3, ["CorrectSprite"] = 2,
    };

    /// <summary>
    /// Returns false for a name not in the table, leaving the scene unbuilt. It returns true after
    /// the root is added and the message boxes are re-parented.
    /// </summary>
    public static bool Build(string scene)
    {
        switch (scene)
        {
            case "Scene_Title":
                Engine.AddRoot<Main_Title>(new Dictionary<string, int> { ["Tool_DynamicTexture.Sprites"] = 3, ["Tool_DynamicTexture.Textures"] = 3 });
                break;
            case "Empty": Engine.AddRoot<Main_Empty>(null); break;
            case "Scene_Menu":
                Main_Menu menu = Engine.AddRoot<Main_Menu>(new Dictionary<string, int> { ["stageButtons"] = 24, ["BGSprite"] = 26, ["StarSprite"] = 4 });
                // The house of every chapter except chapter 1 (null in Houses) starts
                // non-interactable. The start menu, star view, stars and gift start hidden, so
                // Shut refuses taps on them until the game's scripts turn them on.
                foreach (GameObject house in Houses(menu)) if (house != null) house.GetComponent<Button>().interactable = false;
                foreach (GameObject shut in new[] { menu.startMenu, menu.StarView, menu.MenuStar1, menu.MenuStar2, menu.MenuStar3, menu.Gift }) shut.SetActive(false);
                break;
            case "Scene_Loading": Engine.AddRoot<Main_Loading>(null); break;
            case "Scene_Game01": Engine.AddRoot<Main_Game01>(Game).GameStartShow.GetComponent<UI_GameStartShow>(); break;
            case "Scene_Game02": Engine.AddRoot<Main_Game02>(Game).GameStartShow.GetComponent<UI_GameStartShow>(); break;
            case "Scene_Game03": Engine.AddRoot<Main_Game03>(Game); break;
            case "Scene_Game04": Engine.AddRoot<Main_Game04>(Game).GameStartShow.GetComponent<UI_GameStartShow>(); break;
            case "Scene_ChanllengeMenu": Engine.AddRoot<Main_ChallengeMenu>(null); break;
            case "Scene_CustomWord":
                Main_CustomWord words = Engine.AddRoot<Main_CustomWord>(null);
                // Book and move buttons start off. Page buttons 2 to 5 are moved under PageBtnObj,
                // which is then hidden, so they stay shut through the hierarchy until PageBtnObj
                // is shown.
                foreach (GameObject book in Books(words)) book.GetComponent<Button>().interactable = false;
                foreach (Button move in Moves(words)) move.interactable = false;
                foreach (Button page in Pages(words)) page.transform.SetParent(words.PageBtnObj.transform, false);
                words.PageBtnObj.SetActive(false);
                break;
            case "Scene_WrongWord": Engine.AddRoot<Main_WrongWord>(null); break;
            case "Scene_Mission": Engine.AddRoot<Main_Mission>(new Dictionary<string, int> { ["StarSprite"] = 4 }); break;
            case "Scene_UserProfile":
                Engine.AddRoot<Main_UserProfile>(new Dictionary<string, int> { ["FaceSprite"] = 36, ["RoleIconLockSprite"] = 24 });
                break;
            case "Scene_Rank":
                Engine.AddRoot<Main_Rank>(new Dictionary<string, int> { ["FaceSprite"] = 36, ["BarBGSprite"] = 5 }).ScrollBarValue.value = 1;
                break;
            case "Scene_Store":
                Main_Store store = Engine.AddRoot<Main_Store>(new Dictionary<string, int> { ["StoreItems"] = 6 });
                // For each item, its index is set to its position and its Price text is wrapped in
                // a new PriceTag child. Main_Store's matching PriceN field is then pointed at that
                // item's Price, after the Text it held is destroyed.
                for (int i = 0; i < store.StoreItems.Length; i++)
                {
                    store.StoreItems[i].index = i;
                    // The price sits on its own tag, which a sold-out item hides.
                    GameObject tag = new GameObject("PriceTag");
                    tag.transform.SetParent(store.StoreItems[i].transform, false);
                    store.StoreItems[i].Price.transform.SetParent(tag.transform, false);
                    // Price1..6 are the items' own prices.
                    FieldInfo price = typeof(Main_Store).GetField("Price" + (i + 1));
                    UnityEngine.Object.Destroy(((Text)price.GetValue(store)).gameObject);
                    price.SetValue(store, store.StoreItems[i].Price);
                }
                break;
            default: return false;
        }
        // A message box's text and medal sit in the box, and close with it.
        foreach (MessageBox box in Engine.FindAll<MessageBox>())
        {
            box.message.transform.SetParent(box.Box.transform, false);
            box.Medle.transform.SetParent(box.Box.transform, false);
        }
        return true;
    }

    /// <summary>The houses by chapter (chapter 1 is always open).</summary>
    static GameObject[] Houses(Main_Menu menu)
    {
        // The array is indexed by GameData.Chapter. Index 0 is HouseDixson, index 1 is null, and
        // indexes 2 to 6 are HouseGept2 through HouseToefl.
        return new[] { menu.HouseDixson, null, menu.HouseGept2, menu.HouseGept3, menu.HouseGept4, menu.HouseToeic, menu.HouseToefl };
    }

    /// <summary>The bought word books' buttons, their move buttons and the page buttons 2-5.</summary>
    static GameObject[] Books(Main_CustomWord words) { return new[] { words.UserBook1Btn, words.UserBook2Btn, words.UserBook3Btn, words.UserBook4Btn }; }
    /// <summary>
    /// Moves is indexed by n - 1 for MoveToUserBook 1 to 4, and Pages by n - 2 for TabPageButton 2
    /// to 5.
    /// </summary>
    static Button[] Moves(Main_CustomWord words) { return new[] { words.MoveToBookBtn1, words.MoveToBookBtn2, words.MoveToBookBtn3, words.MoveToBookBtn4 }; }
    static Button[] Pages(Main_CustomWord words) { return new[] { words.Page2Btn, words.Page3Btn, words.Page4Btn, words.Page5Btn }; }

    /// <summary>True while the button whose On Click calls this method is hidden or switched off, so no player can tap it.</summary>
    public static bool Shut(Component c, string method, string arg)
    {
        // TryParse leaves n at 0 when arg is null or not a number. Zero falls outside every range
        // tested below.
        int n;
        int.TryParse(arg, out n);
        UnityEngine.Object button = null;
        if (c is Main_Title title && method == "NameInputOK") button = title.btn_OK;
        if (c is Main_UserProfile profile && method == "SureChangeName") button = profile.btn_OK;
        if (c is UI_StageBtn stage && method == "OnBtn") button = stage.SButton;
        if (c is Main_Menu menu)
        {
            GameObject[] houses = Houses(menu);
            // ShowStage checks the house of the current chapter. Chapters 7 and up have no house
            // here and are never shut by this line.
            if (method == "ShowStage" && GameData.Chapter < houses.Length) button = houses[GameData.Chapter];
            if (method == "tapStartGame") button = menu.startMenu;
            if (method == "TapPageBtnR") button = menu.PageBtnR;
            if (method == "TapPageBtnL") button = menu.PageBtnL;
            if (method == "TapDownButton" && n == 6) return true; // no down button: the start menu starts a game
        }
        if (c is Main_CustomWord words)
        {
            // OpenBook 3 to 6 maps to UserBook1Btn through UserBook4Btn, so OpenBook 4 gives
            // Books[1].
            if (method == "OpenBook" && n >= 3 && n <= 6) button = Books(words)[n - 3];
            if (method == "MoveToUserBook" && n >= 1 && n <= 4) button = Moves(words)[n - 1];
            if (method == "TabPageButton" && n >= 2 && n <= 5) button = Pages(words)[n - 2];
        }
        // A tap with no matching button is allowed.
        if (button == null) return false;
        // The button may be a GameObject, such as a house or the start menu, or a component such
        // as a move Button. Either way its GameObject is tested.
        GameObject g = button as GameObject ?? ((Component)button).gameObject;
        // The button counts as shut when it or any parent is inactive, or when its Button is not
        // interactable.
        return !g.activeInHierarchy || !g.GetComponent<Button>().interactable;
    }
}
