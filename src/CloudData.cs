/*
 * Moves player progress between PlayerPrefs and a Parse "CloudData" object in both directions.
 * BuildCloudData reads PlayerPrefs into TempData, and UploadData must run after it because
 * UploadCloudData only copies TempData's fields into a new Parse object. A successful upload
 * stores that object's id in UserParseObID, which DownloadData then fetches. The download
 * increments the object's DTimes counter and hands the result to ImportFile, which writes each
 * field back under the same PlayerPrefs keys that the build read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;

/// <summary>
/// In-memory snapshot of the fields uploaded to Parse. StarMmCn lists hold per-stage star counts
/// for mode m and chapter n in stage order.
/// </summary>
public class CloudDataClass
{
	public string PlayerName;// 1.名字
	public int PlayerFace;// 2.臉
	public List<int> FaceSP = new List<int>();// 3.表情
	public int Money;// 4.金幣
	public int LimitLevel;// 5.關卡掛上限
	public List<int> MissionUnlock = new List<int>();// 6.劇情開啟狀態
	public int BooksUnlock;// 7.升級的單字書
	public int buyDixson;// 8.是否買朗文
	public int buyGEPT2;// 9.是否買GEPT
	public int FBGift;//10.是否送臉書禮物
	public string RankParseID;//11.排行榜ID

	public List<int> StarM1C1 = new List<int>();
	public List<int> StarM1C2 = new List<int>();
	public List<int> StarM1C3 = new List<int>();
	public List<int> StarM1C4 = new List<int>();
	public List<int> StarM1C5 = new List<int>();
	public List<int> StarM1C6 = new List<int>();
	public List<int> StarM1C0 = new List<int>();

	public List<int> StarM2C1 = new List<int>();
	public List<int> StarM2C2 = new List<int>();
	public List<int> StarM2C3 = new List<int>();
	public List<int> StarM2C4 = new List<int>();
	public List<int> StarM2C5 = new List<int>();
	public List<int> StarM2C6 = new List<int>();
	public List<int> StarM2C0 = new List<int>();

	public List<int> StarM3C1 = new List<int>();
	public List<int> StarM3C2 = new List<int>();
	public List<int> StarM3C3 = new List<int>();
	public List<int> StarM3C4 = new List<int>();
	public List<int> StarM3C5 = new List<int>();
	public List<int> StarM3C6 = new List<int>();
	public List<int> StarM3C0 = new List<int>();

	public List<int> ScoreM1C1 = new List<int>();
	public List<int> ScoreM1C2 = new List<int>();
	public List<int> ScoreM1C3 = new List<int>();
	public List<int> ScoreM1C4 = new List<int>();
	public List<int> ScoreM1C5 = new List<int>();
	public List<int> ScoreM1C6 = new List<int>();
	public List<int> ScoreM1C0 = new List<int>();
	
	public List<int> ScoreM2C1 = new List<int>();
	public List<int> ScoreM2C2 = new List<int>();
	public List<int> ScoreM2C3 = new List<int>();
	public List<int> ScoreM2C4 = new List<int>();
	public List<int> ScoreM2C5 = new List<int>();
	public List<int> ScoreM2C6 = new List<int>();
	public List<int> ScoreM2C0 = new List<int>();
	
	public List<int> ScoreM3C1 = new List<int>();
	public List<int> ScoreM3C2 = new List<int>();
	public List<int> ScoreM3C3 = new List<int>();
	public List<int> ScoreM3C4 = new List<int>();
	public List<int> ScoreM3C5 = new List<int>();
	public List<int> ScoreM3C6 = new List<int>();
	public List<int> ScoreM3C0 = new List<int>();

	
}






public class CloudData : MonoBehaviour 
{
	/// <summary>
	/// Filled by BuildCloudData and read by UploadCloudData; the lists are appended to by each
	/// build.
	/// </summary>
	CloudDataClass TempData = new CloudDataClass();
	/// <summary>
	/// Set in DownloadCloudData just before ImportFile reads from it.
	/// </summary>
	ParseObject DownloadParseCloudData;
	/// <summary>
	/// Id of the Parse object that DownloadCloudData fetches; replaced by the new object's id after
	/// each successful upload.
	/// </summary>
	string UserParseObID = "aSubLQZnrF";

	/// <summary>
	/// Scratch value shared by the star-building loops.
	/// </summary>
	int TempStar;
    int TempScore;

	/// <summary>
	/// Integer keys default to 0 when absent. FaceSP keys 13 through 36 give 24 entries and mission
	/// keys 1 through 100 give 100, counts that ImportFile indexes into directly.
	/// </summary>
	public void BuildCloudData()
	{
		// 1.~11.
		TempData.PlayerName = PlayerPrefs.GetString("RoleName");
		TempData.PlayerFace = PlayerPrefs.GetInt("RoleId");
		TempData.Money = PlayerPrefs.GetInt("Money", 0);
		TempData.LimitLevel = PlayerPrefs.GetInt("LimitLevel", 0);
		TempData.BooksUnlock = PlayerPrefs.GetInt("HowManyBookBuy", 0);
		TempData.buyGEPT2 = PlayerPrefs.GetInt("buyGEPT2", 0);
		TempData.buyDixson = PlayerPrefs.GetInt("buyDixson", 0);
		TempData.FBGift = PlayerPrefs.GetInt("FBGift", 0);
		TempData.RankParseID = PlayerPrefs.GetString("ParseID");

		for(int i=13; i<=36; i++)
		{
			TempData.FaceSP.Add(PlayerPrefs.GetInt("FaceSP" + i, 0));
		}

		for(int i=1; i<=100; i++)
		{
			TempData.MissionUnlock.Add(PlayerPrefs.GetInt("NewMission" + i, 0));
		}

		BuildStarMode1();
		BuildStarMode2();
		BuildStarMode3();

		Debug.Log("上傳檔案建立完成!!!");
	}
	/// <summary>
	/// Each loop reads stages from 1 upward and keeps the first zero it meets. Setting i to 100
	/// ends the loop after that entry. For example, stars 3, 2, 0 give the list [3, 2, 0], while
	/// 100 nonzero stages give 100 entries.
	/// </summary>
	void BuildStarMode1()
	{
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Ch0_St" + i, 0);
			TempData.StarM1C0.Add(TempStar);
			if(TempStar == 0) 
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Ch1_St" + i, 0);
			TempData.StarM1C1.Add(TempStar);
			if(TempStar == 0) 
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Ch2_St" + i, 0);
			TempData.StarM1C2.Add(TempStar);
			if(TempStar == 0) 
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Ch3_St" + i, 0);
			TempData.StarM1C3.Add(TempStar);
			if(TempStar == 0) 
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Ch4_St" + i, 0);
			TempData.StarM1C4.Add(TempStar);
			if(TempStar == 0) 
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Ch5_St" + i, 0);
			TempData.StarM1C5.Add(TempStar);
			if(TempStar == 0) 
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Ch6_St" + i, 0);
			TempData.StarM1C6.Add(TempStar);
			if(TempStar == 0) 
				i=100;
		}
	}
	/// <summary>
	/// Same stop-at-first-zero pattern as BuildStarMode1, reading the Star_Mode2Ch keys.
	/// </summary>
	void BuildStarMode2()
	{
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode2Ch0_St" + i, 0);
			TempData.StarM2C0.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode2Ch1_St" + i, 0);
			TempData.StarM2C1.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode2Ch2_St" + i, 0);
			TempData.StarM2C2.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode2Ch3_St" + i, 0);
			TempData.StarM2C3.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode2Ch4_St" + i, 0);
			TempData.StarM2C4.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode2Ch5_St" + i, 0);
			TempData.StarM2C5.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode2Ch6_St" + i, 0);
			TempData.StarM2C6.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
	}
	/// <summary>
	/// Fills the StarM3 lists from Star_Mode4Ch keys. ImportFile writes mode 3 back under the same
	/// prefix, so the round trip matches.
	/// </summary>
	void BuildStarMode3()
	{
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode4Ch0_St" + i, 0);
			TempData.StarM3C0.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode4Ch1_St" + i, 0);
			TempData.StarM3C1.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode4Ch2_St" + i, 0);
			TempData.StarM3C2.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode4Ch3_St" + i, 0);
			TempData.StarM3C3.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode4Ch4_St" + i, 0);
			TempData.StarM3C4.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode4Ch5_St" + i, 0);
			TempData.StarM3C5.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}
		for(int i=1; i<=100; i++)
		{
			TempStar = PlayerPrefs.GetInt("Star_Mode4Ch6_St" + i, 0);
			TempData.StarM3C6.Add(TempStar);
			if(TempStar == 0)
				i=100;
		}

		// Logs how many entries each mode-3 list received, including any trailing zero.
		print ("● TempDataStarCountMode3 =  [C0]:" + TempData.StarM3C0.Count + "  [C1]:" + TempData.StarM3C1.Count + "  [C2]:" + TempData.StarM3C2.Count + "  [C3]:" + TempData.StarM3C3.Count +
		       "  [C4]:" + TempData.StarM3C4.Count + "  [C5]:" + TempData.StarM3C5.Count + "  [C6]:" + TempData.StarM3C6.Count);
	}

	/// <summary>
	/// Starts the coroutine by name, so it runs on this MonoBehaviour and stops if the object is
	/// disabled or destroyed.
	/// </summary>
	public void UploadData()
	{
		StartCoroutine("UploadCloudData");
	}

	//===============================================================
	IEnumerator UploadCloudData()
	{
		// 有登入的玩家才把新存檔連結到帳號
		bool isNewCloudData = ParseUser.CurrentUser != null;

		ParseObject ParseData = new ParseObject("CloudData");// 1.要同步的資料
		ParseData["DTimes"] = 0;// 2.下載次數
		ParseData["Name"] = TempData.PlayerName;
		ParseData["Face"] = TempData.PlayerFace;
		ParseData["Money"] = TempData.Money;
		ParseData["LimitLevel"] = TempData.LimitLevel;
		ParseData["BooksUnlock"] = TempData.BooksUnlock;
		ParseData["buyGEPT2"] = TempData.buyGEPT2;
		ParseData["buyDixson"] = TempData.buyDixson;
		ParseData["FBGift"] = TempData.FBGift;
		ParseData["RankID"] = TempData.RankParseID;
		ParseData["FaceSP"] = TempData.FaceSP;
		ParseData["MissionsUnlock"] = TempData.MissionUnlock;
		ParseData["StarM1C0"] = TempData.StarM1C0;
		ParseData["StarM1C1"] = TempData.StarM1C1;
		ParseData["StarM1C2"] = TempData.StarM1C2;
		ParseData["StarM1C3"] = TempData.StarM1C3;
		ParseData["StarM1C4"] = TempData.StarM1C4;
		ParseData["StarM1C5"] = TempData.StarM1C5;
		ParseData["StarM1C6"] = TempData.StarM1C6;
		ParseData["StarM2C0"] = TempData.StarM2C0;
		ParseData["StarM2C1"] = TempData.StarM2C1;
		ParseData["StarM2C2"] = TempData.StarM2C2;
		ParseData["StarM2C3"] = TempData.StarM2C3;
		ParseData["StarM2C4"] = TempData.StarM2C4;
		ParseData["StarM2C5"] = TempData.StarM2C5;
		ParseData["StarM2C6"] = TempData.StarM2C6;
		ParseData["StarM3C0"] = TempData.StarM3C0;
		ParseData["StarM3C1"] = TempData.StarM3C1;
		ParseData["StarM3C2"] = TempData.StarM3C2;
		ParseData["StarM3C3"] = TempData.StarM3C3;
		ParseData["StarM3C4"] = TempData.StarM3C4;
		ParseData["StarM3C5"] = TempData.StarM3C5;
		ParseData["StarM3C6"] = TempData.StarM3C6;

		// The save is polled once per frame, so the main thread is not blocked while it runs.
		var Task = ParseData.SaveAsync();

		while(!Task.IsCompleted)
			yield return null;


		// On failure UserParseObID keeps its previous value, so a later download fetches the older
		// object.
		if(Task.IsFaulted || Task.IsCanceled)
		{
			Debug.Log("上傳CloudData失敗");
		}
		else
		{
			Debug.Log("上傳CloudDataOK");
			UserParseObID = ParseData.ObjectId;// 之後下載自己上傳的存檔
			// Links the new object to the logged-in user. That user save is not awaited, and its
			// result is not checked.
			if(isNewCloudData == true)
			{
				ParseUser.CurrentUser["CloudData"] = ParseData;
				ParseUser.CurrentUser.SaveAsync();
			}
		}
	}




	/// <summary>
	/// Runs DownloadCloudData as a coroutine on this component.
	/// </summary>
	public void DownloadData()
	{
		StartCoroutine("DownloadCloudData");
	}
	
	//===============================================================
	IEnumerator DownloadCloudData()
	{	
		ParseQuery<ParseObject> query = ParseObject.GetQuery("CloudData");
		// Fetches the object whose id is currently in UserParseObID.
		var Task = query.GetAsync(UserParseObID);

		print("取得檔案中...");
		
		// The fetch is checked every 0.1 seconds rather than every frame.
		while (!Task.IsCompleted)
			yield return new WaitForSeconds(0.1f);
		
		if(Task.IsFaulted || Task.IsCanceled)
		{
			print("取得檔案失敗!!");
		}
		else if(Task.Result.Get<int>("DTimes") > 99999)
		{	
			// A DTimes value above 99999 makes the object count as unusable, and nothing is
			// imported.
			print("已經被下載過!!，檔案不可用!!");
		}
		else
		{
			print("未被下載，可使用檔案!!");
			DownloadParseCloudData = null;


			// A reference holding only the id plus DTimes, so saving it updates just the counter,
			// for example from 0 to 1. The save is not awaited, and the import goes ahead at once.
			var Data = ParseObject.CreateWithoutData("CloudData", UserParseObID);
			Data["DTimes"] = Task.Result.Get<int>("DTimes") + 1;// 2.下載次數
			Data.SaveAsync();
			
			// Must be assigned before ImportFile runs, since ImportFile reads only this field.
			DownloadParseCloudData = Task.Result;
			
			ImportFile();
		}
	}
	
	/// <summary>
	/// Writes each downloaded field to the PlayerPrefs key that BuildCloudData read it from, then
	/// flushes to disk.
	/// </summary>
	void ImportFile()
	{
		print("[ ================ 開始寫入檔案... ================ ]");
		
		// 1.
		PlayerPrefs.SetString("RoleName", DownloadParseCloudData.Get<string>("Name"));
		// 2.
		PlayerPrefs.SetInt("RoleId", DownloadParseCloudData.Get<int>("Face"));
		// 3.Money
		PlayerPrefs.SetInt("Money", DownloadParseCloudData.Get<int>("Money"));
		// 4.LimitLevel
		PlayerPrefs.SetInt("LimitLevel", DownloadParseCloudData.Get<int>("LimitLevel"));
		// 5.HowManyBookBuy
		PlayerPrefs.SetInt("HowManyBookBuy", DownloadParseCloudData.Get<int>("BooksUnlock"));
		// 6.buyGEPT2
		PlayerPrefs.SetInt("buyGEPT2", DownloadParseCloudData.Get<int>("buyGEPT2"));
		// 7.buyDixson
		PlayerPrefs.SetInt("buyDixson", DownloadParseCloudData.Get<int>("buyDixson"));
		// 8.FBGift
		PlayerPrefs.SetInt("FBGift", DownloadParseCloudData.Get<int>("FBGift"));
		// 9.ParseID
		PlayerPrefs.SetString("ParseID", DownloadParseCloudData.Get<string>("RankID"));
		// 10.FaceSP
		IList<object> tempFaceSPList = DownloadParseCloudData.Get<List<object>>("FaceSP");
		// Index i-13 maps FaceSP13 to element 0 and FaceSP36 to element 23, so the list needs at
		// least 24 entries.
		for(int i=13; i<=36; i++)
		{
			// Parse list elements come back as object, so each one is converted to int before
			// storing.
			PlayerPrefs.SetInt("FaceSP" + i, System.Convert.ToInt32(tempFaceSPList[(i-13)]));
		}
		// 11.MissionUnlock
		IList<object> tempMissionsList = DownloadParseCloudData.Get<List<object>>("MissionsUnlock");
		// Element i goes to NewMission(i+1), so the list needs 100 entries.
		for(int i=0; i<100; i++)
		{
			PlayerPrefs.SetInt("NewMission" + (i+1), System.Convert.ToInt32(tempMissionsList[i]));
		}

		// 12.Stars，舊存檔沒有星數則略過
		string[] StarKeys = { "Star_Ch", "Star_Mode2Ch", "Star_Mode4Ch" };
		// m selects StarKeys[m-1]. For example, m=2, c=4, i=0 writes "Star_Mode2Ch4_St1".
		for(int m=1; m<=3; m++)
		{
			for(int c=0; c<=6; c++)
			{
				if(!DownloadParseCloudData.ContainsKey("StarM" + m + "C" + c))
					continue;
				IList<object> tempStarList = DownloadParseCloudData.Get<List<object>>("StarM" + m + "C" + c);
				// Every element is written, including a trailing zero. Stages beyond the list's
				// length keep whatever PlayerPrefs already held.
				for(int i=0; i<tempStarList.Count; i++)
				{
					PlayerPrefs.SetInt(StarKeys[m-1] + c + "_St" + (i+1), System.Convert.ToInt32(tempStarList[i]));
				}
			}
		}

		// Flushes all the writes above to disk in one step.
		PlayerPrefs.Save();

		print("[ ================ 寫入檔案完成!! ================ ]");
	}


	/// <summary>
	/// Logs the scalar, FaceSP and mission values from PlayerPrefs, but not the star lists.
	/// </summary>
	public void ShowCurrenData()
	{
		print("[RoleName] = " + PlayerPrefs.GetString("RoleName"));
		print("[RoleId] = " + PlayerPrefs.GetInt("RoleId"));
		print("[Money] = " + PlayerPrefs.GetInt("Money", 0));
		print("[LimitLevel] = " + PlayerPrefs.GetInt("LimitLevel", 0));
		print("[HowManyBookBuy] = " + PlayerPrefs.GetInt("HowManyBookBuy", 0));
		print("[buyGEPT2] = " + PlayerPrefs.GetInt("buyGEPT2", 0));
		print("[buyDixson] = " + PlayerPrefs.GetInt("buyDixson", 0));
		print("[FBGift] = " + PlayerPrefs.GetInt("FBGift", 0));
		print("[ParseID] = " + PlayerPrefs.GetString("ParseID"));

		for(int i=13; i<=36; i++)
		{
			print("[FaceSP" + i + "] = " + PlayerPrefs.GetInt("FaceSP" + i, 0));
		}

		for(int i=1; i<=100; i++)
		{
			print("[MissionUnlock" + i + "] = " + PlayerPrefs.GetInt("NewMission" + i, 0));
		}
	}
	
	/// <summary>
	/// Removes every PlayerPrefs key, including ones that are never uploaded, then flushes the
	/// removal to disk.
	/// </summary>
	public void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}


}
