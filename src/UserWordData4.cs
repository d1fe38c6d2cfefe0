/*
 * Holds a second user word book in a static object made of three parallel lists: word, meaning and
 * example sentence. The book is persisted as JSON in its own text file. Entries are added, looked
 * up and deleted by the English word. An entry's three parts always sit at the same index, because
 * each change touches all three lists at one position. Until LoadData runs, or when the file is
 * empty, the book starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 努力存單字的地方
/// </summary>
public class UserWordData4 : MonoBehaviour
{
	//讀取檔案
	public static void LoadData()
	{
		//讀玩家自訂單字檔
		string tempData = Tool_TextData.LoadTextFile("UserWordData4.txt");
		// When the file yields null or empty text, the current object is kept as it is.
		if (tempData != null && tempData != string.Empty)
			UserWord4 = LitJson.JsonMapper.ToObject<_UserWordData4>(tempData);
	}

	/// <summary>
	/// Returns -1 when the book already holds GameData.WordMaxCount words, 0 when the word exists
	/// and 1 after appending it. The capacity test comes first, so a full book answers -1 even for
	/// a word it already has.
	/// </summary>
	public static int	AddUserWordData4(string English, string Chinese, string Description)
	{
        int tempInt = 0;
        int tempIndex = UserWord4.EnglishList.IndexOf(English);

        if (UserWord4.EnglishList.Count < GameData.WordMaxCount)
        {
            if (tempIndex < 0)
            {
                UserWord4.EnglishList.Add(English);
                UserWord4.ChineseList.Add(Chinese);
                UserWord4.DescriptionList.Add(Description);

                print("移動到單字本4成功!");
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
        if (UserWord4.EnglishList.IndexOf(English) >= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Deletes the first occurrence from all three lists. A word not found leaves the book
    /// unchanged.
    /// </summary>
    public static void DelUserWord4(string English)
    {
        int tempIndex = UserWord4.EnglishList.IndexOf(English);

        if (tempIndex >= 0)
        {
            UserWord4.EnglishList.RemoveAt(tempIndex);
            UserWord4.ChineseList.RemoveAt(tempIndex);
            UserWord4.DescriptionList.RemoveAt(tempIndex);
        }
    }

	//存檔
	public static void SaveData()
	{
		string tempData = LitJson.JsonMapper.ToJson(UserWord4);
		Tool_TextData.SaveTextFile("UserWordData4.txt", tempData);
	}

    /// <summary>
    /// Writes empty text to the file and clears the lists. A later LoadData ignores the empty file
    /// and keeps the empty book.
    /// </summary>
    public static void deleteAllWordData()
    {
        string tempData = string.Empty;
        Tool_TextData.SaveTextFile("UserWordData4.txt", tempData);
        UserWord4.EnglishList.Clear();
        UserWord4.ChineseList.Clear();
        UserWord4.DescriptionList.Clear();
    }

	public static _UserWordData4 UserWord4 = new _UserWordData4();
}

public class _UserWordData4
{
	public List<string> EnglishList = new List<string>();		//串列 放置單字
	public List<string> ChineseList = new List<string>();       //串列 放置中文解釋
	public List<string> DescriptionList = new List<string>();   //放置例句
}
