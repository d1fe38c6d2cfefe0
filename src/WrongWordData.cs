/*
 * Keeps a capped list of words the player got wrong, ordered from oldest at index 0 to newest at
 * the end. The list is held as three parallel lists of word, meaning and sentence and stored as
 * JSON in a text file. Adding a word that is already present moves it to the end. Adding a new
 * word to a full list first drops the entry at index 0. Every removal changes all three lists at
 * one index so they stay aligned.
 */
using UnityEngine;
using System.Collections.Generic;

public class WrongWordData : MonoBehaviour
{
	//最近出現錯誤的單詞
	public static _WrongWordData WrongWord = new _WrongWordData();

	/// <summary>
	/// Example with a cap of 3 and the list a, b, c: adding d drops a and gives b, c, d. Adding b
	/// instead gives a, c, b. Adding c changes nothing, because c is already last. A moved entry
	/// keeps its stored meaning and sentence, not the ones passed in.
	/// </summary>
	public static void AddWrongWord(string English, string Chinese, string Description)
	{
		int MyIndex = WrongWord.EnglishList.IndexOf(English);//為無則回報-1

		if (MyIndex < 0)//單字不存在
		{
			if (WrongWord.EnglishList.Count >= GameData.WordMaxCount)//如果已到達容量
			{
                print("已達容量上限，刪除最舊一筆資料...");
				DelWrongWord(0);
				WrongWord.EnglishList.Add(English);
				WrongWord.ChineseList.Add(Chinese);
				WrongWord.DescriptionList.Add(Description);
			}
			else//未達容量
			{
                print("未達容量上限，新增一筆資料...");
				WrongWord.EnglishList.Add(English);
				WrongWord.ChineseList.Add(Chinese);
				WrongWord.DescriptionList.Add(Description);
			}
		}
		else//單字存在
		{
			//最近一筆單字不用移動
			int CheckIndex = WrongWord.EnglishList.Count - 1;

			if (MyIndex != CheckIndex)
			{
				string TempEnglish = WrongWord.EnglishList[MyIndex];
				string TempChinese = WrongWord.ChineseList[MyIndex];
				string TempDescription = WrongWord.DescriptionList[MyIndex];
				//列表移除Index
				WrongWord.EnglishList.RemoveAt(MyIndex);
				WrongWord.ChineseList.RemoveAt(MyIndex);
				WrongWord.DescriptionList.RemoveAt(MyIndex);

				//重新添加
				WrongWord.EnglishList.Add(TempEnglish);
				WrongWord.ChineseList.Add(TempChinese);
				WrongWord.DescriptionList.Add(TempDescription);
			}

		}


	}

	//刪除錯題單字
	public static void DelWrongWord(string English)
	{
		int MyIndex = WrongWord.EnglishList.IndexOf(English);

		if (MyIndex >= 0)
		{
			WrongWord.EnglishList.RemoveAt(MyIndex);
			WrongWord.ChineseList.RemoveAt(MyIndex);
			WrongWord.DescriptionList.RemoveAt(MyIndex);
		}
	}

	//刪除錯題單字
	public static void DelWrongWord(int index)
	{
		// The index must be valid for all three lists; otherwise RemoveAt throws an
		// ArgumentOutOfRangeException.
		WrongWord.EnglishList.RemoveAt(index);
		WrongWord.ChineseList.RemoveAt(index);
		WrongWord.DescriptionList.RemoveAt(index);
	}



	//讀取檔案
	public static void LoadData()
	{
		//讀錯題檔
		string tempData = Tool_TextData.LoadTextFile("WrongWords.txt");
		// Missing or empty text keeps the current list.
		if (tempData != null && tempData != string.Empty)
			WrongWord = LitJson.JsonMapper.ToObject<_WrongWordData>(tempData);
	}

	//存檔
	public static void SaveData()
	{
		string tempData = LitJson.JsonMapper.ToJson(WrongWord);
		Tool_TextData.SaveTextFile("WrongWords.txt", tempData);
	}

    /// <summary>
    /// Empties both the file and the lists. The next LoadData sees empty text and keeps the empty
    /// list.
    /// </summary>
    public static void deleteAllWordData()
    {
        string tempData = string.Empty;
        Tool_TextData.SaveTextFile("WrongWords.txt", tempData);
        WrongWord.EnglishList.Clear();
        WrongWord.ChineseList.Clear();
        WrongWord.DescriptionList.Clear();
    }

}

public class _WrongWordData
{
	public List<string> EnglishList = new List<string>();		//串列 放置單字
	public List<string> ChineseList = new List<string>();       //串列 放置中文解釋
	public List<string> DescriptionList = new List<string>();   //放置例句
}
