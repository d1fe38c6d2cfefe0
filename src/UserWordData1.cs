/*
 * Keeps the first user word book in memory as three lists that share one index per word: English,
 * Chinese meaning and example sentence. Everything works on the static UserWord1, so all callers
 * share one book. LoadData fills it from UserWordData1.txt, and changes reach the file only when
 * SaveData is called.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 努力存單字的地方
/// </summary>
public class UserWordData1 : MonoBehaviour
{
	//讀取檔案
	public static void LoadData()
	{
		//讀玩家自訂單字檔
		string tempData = Tool_TextData.LoadTextFile("UserWordData1.txt");
		if (tempData != null && tempData != string.Empty)
			UserWord1 = LitJson.JsonMapper.ToObject<_UserWordData1>(tempData);
	}

	/// <summary>
	/// Returns 1 when the word is appended to all three lists, 0 when the same English text (exact,
	/// case-sensitive) is already stored, and -1 when the book is full.
	/// </summary>
	public static int	AddUserWordData1(string English, string Chinese, string Description)
	{
		int tempInt = 0;
		int tempIndex = UserWord1.EnglishList.IndexOf(English);

		// Capacity is tested before duplicates, so once GameData.WordMaxCount words are stored, a
		// word already present also gives -1.
		if (UserWord1.EnglishList.Count < GameData.WordMaxCount)
		{
			if (tempIndex < 0)
			{
				UserWord1.EnglishList.Add(English);
				UserWord1.ChineseList.Add(Chinese);
				UserWord1.DescriptionList.Add(Description);

				print("移動到單字本1成功!");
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
        if (UserWord1.EnglishList.IndexOf(English) >= 0)
        {
            return true;
        }
        return false;
    }

    public static void DelUserWord1(string English)
    {
        int tempIndex = UserWord1.EnglishList.IndexOf(English);

        // The same index is removed from all three lists, which keeps each Chinese text and
        // sentence with its word; an unknown word changes nothing.
        if (tempIndex >= 0)
        {
            UserWord1.EnglishList.RemoveAt(tempIndex);
            UserWord1.ChineseList.RemoveAt(tempIndex);
            UserWord1.DescriptionList.RemoveAt(tempIndex);
        }
    }

	//存檔
	public static void SaveData()
	{
		string tempData = LitJson.JsonMapper.ToJson(UserWord1);
		Tool_TextData.SaveTextFile("UserWordData1.txt", tempData);
	}

    public static void deleteAllWordData()
    {
        string tempData = string.Empty;
        Tool_TextData.SaveTextFile("UserWordData1.txt", tempData);
        UserWord1.EnglishList.Clear();
        UserWord1.ChineseList.Clear();
        UserWord1.DescriptionList.Clear();
    }

	public static _UserWordData1 UserWord1 = new _UserWordData1();
}

public class _UserWordData1
{
	public List<string> EnglishList = new List<string>();		//串列 放置單字
	public List<string> ChineseList = new List<string>();       //串列 放置中文解釋
	public List<string> DescriptionList = new List<string>();   //放置例句
}
