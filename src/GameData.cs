using UnityEngine;

/// <summary>
/// 遊戲共用資料
/// </summary>
public static class GameData
{
	// The player's choices and settings shared between scenes.

	/// <summary>GameMode values that UI_StageBtn switches on.</summary>
	public static class Mode
	{
		public const int COMPLETE = 1;
		public const int INLISTEN = 2;
		public const int SENLISTEN = 4;
	}

	//關卡選擇：0-6 chapters, 7 a word book, 8 the mistakes list, 9 a mission
	public static int Chapter = 1;
	public static int Stage = 1;
	//1 meaning quiz, 2 spelling, 3 challenge, 4 listening
	public static int GameMode = 1;

	public static string UserLanguage = "TW";
	//單字本容量
	public static int WordMaxCount = 40;
	//地圖所在章節
	public static int MapPostion = 1;
	public static int UserFinalStage;
	public static int UserFaceNum;
	public static int UserAllStar;
	public static bool LearnModeAutoPlay = true;
	//免費版
	public static bool IsPro = false;
	public static int VerNumber = 20;

	public static Color ColorON = new Color(1, 1, 1, 1);
	public static Color ColorOFF = new Color(0.5f, 0.5f, 0.5f, 1);
	public static Color ColorNO = new Color(1, 1, 1, 0);

	public static bool ifPassStage;
	public static bool PassStageOverPage;
	public static bool ifBackFromMapGame;
	public static bool ifWordSceneToStore;
	public static bool ChanllengeToRank;
	public static bool InitialLoad;

	//讀取存檔
	/// <summary>
	/// Settings, the word books and the star counts.
	/// </summary>
	public static void DataInitialLoad()
	{
		UserLanguage = PlayerPrefs.GetString("Language", "TW");
		UserFaceNum = PlayerPrefs.GetInt("RoleId", 0);
		LearnModeAutoPlay = PlayerPrefs.GetInt("AutoLearnPlayOff", 0) == 0;
		if (PlayerPrefs.GetInt("buySPACE", 0) == 1)
		{
			WordMaxCount = 200;
		}
		else
		{
			WordMaxCount = 40 + 10 * PlayerPrefs.GetInt("MoneySpace", 0);
		}

		WrongWordData.LoadData();
		CustomWordData.LoadData();
		UserWordData1.LoadData();
		UserWordData2.LoadData();
		UserWordData3.LoadData();
		UserWordData4.LoadData();

		CountAllScore.CountAllMode1();
		CountAllScore.CountAllMode2();
		CountAllScore.CountAllMode3();
		CountAllScore.CountMissionStar();
		InitialLoad = true;
	}
}
