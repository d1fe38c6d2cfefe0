/*
 * Keeps the player's recently added words in one static _CustomWordData whose three lists stay
 * aligned by index. Adding appends to all three lists, and deleting removes the same index from
 * all three. LoadData replaces the object from the saved JSON text, while SaveData and
 * deleteAllWordData write the file back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 最近新增的單字
/// </summary>
public class CustomWordData : MonoBehaviour
{
	//讀取檔案
	public static void LoadData()
	{
		//讀玩家自訂單字檔
		string tempData = Tool_TextData.LoadTextFile("CustomWordData.txt");
		// A missing or empty file keeps the current lists as they are.
		if (tempData != null && tempData != string.Empty)
			CustomWord = LitJson.JsonMapper.ToObject<_CustomWordData>(tempData);
	}

	public static int	AddCustomWord(string English, string Chinese, string Description)
	{
		int tempInt = 0;
		// Returns 1 when the word is added and 0 when the English word is already present, matched
		// exactly and case-sensitively. It returns -1 when the list already holds WordMaxCount
		// words; capacity is checked first, so a duplicate on a full list also gives -1. Nothing
		// is saved until SaveData runs.
		int tempIndex = CustomWord.EnglishList.IndexOf(English);

		if (CustomWord.EnglishList.Count < GameData.WordMaxCount)
		{
			if (tempIndex < 0)
			{
				CustomWord.EnglishList.Add(English);
				CustomWord.ChineseList.Add(Chinese);
				CustomWord.DescriptionList.Add(Description);

				print("加入最近新增單字成功!");
				tempInt = 1;
			}
			else
			{
				tempInt = 0;
			}
		}
		else
		{
			//超過容量上限
			tempInt = -1;
		}
		return tempInt;
	}

    public static bool CheckIfExistWord(string English)
    {
        if (CustomWord.EnglishList.IndexOf(English) >= 0)
        {
            return true;
        }
        return false;
    }

    public static void DelCustomWord(string English)
    {
        // Only the first match is removed, and a word that isn't there changes nothing.
        int tempIndex = CustomWord.EnglishList.IndexOf(English);

        if (tempIndex >= 0)
        {
            CustomWord.EnglishList.RemoveAt(tempIndex);
            CustomWord.ChineseList.RemoveAt(tempIndex);
            CustomWord.DescriptionList.RemoveAt(tempIndex);
        }
    }

	//存檔
	public static void SaveData()
	{
		string tempData = LitJson.JsonMapper.ToJson(CustomWord);
		Tool_TextData.SaveTextFile("CustomWordData.txt", tempData);
	}

    public static void deleteAllWordData()
    {
        string tempData = string.Empty;
        // An empty file is written, which LoadData then skips.
        Tool_TextData.SaveTextFile("CustomWordData.txt", tempData);
        CustomWord.EnglishList.Clear();
        CustomWord.ChineseList.Clear();
        CustomWord.DescriptionList.Clear();
    }

	/// <summary>
	/// The lists start empty, so the list methods work before LoadData runs.
	/// </summary>
	public static _CustomWordData CustomWord = new _CustomWordData();
}

public class _CustomWordData
{
	public List<string> EnglishList = new List<string>();		//串列 放置單字
	public List<string> ChineseList = new List<string>();       //串列 放置中文解釋
	public List<string> DescriptionList = new List<string>();   //放置例句
}
