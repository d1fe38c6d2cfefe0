// The host's scene table: for each scene the scripts at its root and the few inspector values the code needs.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    static readonly Dictionary<string, int> Game = new Dictionary<string, int>
    {
        ["Cats"] = 8, ["TimeBarSprite"] = 4, ["AnswerBtn"] = 4, ["AnswerText"] = 4, ["AnswerBG"] = 2,
        ["AnsResultSprite"] = 3, ["UIStar"] = 3, ["SE_Star"] = 3, ["CorrectSprite"] = 2,
    };

    public static bool Build(string scene)
    {
        switch (scene)
        {
            case "Scene_Title":
                Engine.AddRoot<Main_Title>(new Dictionary<string, int> { ["Tool_DynamicTexture.Sprites"] = 3, ["Tool_DynamicTexture.Textures"] = 3 });
                break;
            case "Empty": Engine.AddRoot<Main_Empty>(null); break;
            case "Scene_Menu":
                Engine.AddRoot<Main_Menu>(new Dictionary<string, int> { ["stageButtons"] = 24, ["BGSprite"] = 26, ["StarSprite"] = 4 });
                break;
            case "Scene_Loading": Engine.AddRoot<Main_Loading>(null); break;
            case "Scene_Game01": Engine.AddRoot<Main_Game01>(Game).GameStartShow.GetComponent<UI_GameStartShow>(); break;
            case "Scene_Game02": Engine.AddRoot<Main_Game02>(Game).GameStartShow.GetComponent<UI_GameStartShow>(); break;
            case "Scene_Game03": Engine.AddRoot<Main_Game03>(Game); break;
            case "Scene_Game04": Engine.AddRoot<Main_Game04>(Game).GameStartShow.GetComponent<UI_GameStartShow>(); break;
            case "Scene_ChanllengeMenu": Engine.AddRoot<Main_ChallengeMenu>(null); break;
            case "Scene_CustomWord": Engine.AddRoot<Main_CustomWord>(null); break;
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
                for (int i = 0; i < store.StoreItems.Length; i++)
                {
                    store.StoreItems[i].index = i;
                    // The price sits on its own tag, which a sold-out item hides.
                    GameObject tag = new GameObject("PriceTag");
                    tag.transform.SetParent(store.StoreItems[i].transform, false);
                    store.StoreItems[i].Price.transform.SetParent(tag.transform, false);
                }
                break;
            default: return false;
        }
        return true;
    }
}
