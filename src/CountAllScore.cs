/*
 * Totals the star ratings saved in PlayerPrefs. CountAllMode1, CountAllMode2 and CountAllMode3
 * each sum one mode's keys per chapter into seven static fields, then rebuild the three mode
 * totals through UpdateChangeScore. CountMissionStar sums the mission keys into its own total. All
 * the fields hold the saved stars as of the last count call, not live values.
 */
using UnityEngine;

/// <summary>
/// 星星統計
/// </summary>
public static class CountAllScore
{
	/// <summary>
	/// Stars per chapter and mode (M1 meaning, M2 spelling, M3 listening) and the totals.
	/// </summary>
	public static int AllStarChap0_M1, AllStarChap1_M1, AllStarChap2_M1, AllStarChap3_M1, AllStarChap4_M1, AllStarChap5_M1, AllStarChap6_M1;
	public static int AllStarChap0_M2, AllStarChap1_M2, AllStarChap2_M2, AllStarChap3_M2, AllStarChap4_M2, AllStarChap5_M2, AllStarChap6_M2;
	public static int AllStarChap0_M3, AllStarChap1_M3, AllStarChap2_M3, AllStarChap3_M3, AllStarChap4_M3, AllStarChap5_M3, AllStarChap6_M3;

	public static int AllGetStar;
	public static int AllGetStarMode2;
	public static int AllGetStarMode3;
	public static int AllGetStarMission;

	public static void CountAllMode1()
	{
		// Mode 1 keys look like Star_Ch3_St12, meaning chapter 3, stage 12.
		int[] s = CountChapters("Star_Ch");
		AllStarChap0_M1 = s[0];
		AllStarChap1_M1 = s[1];
		AllStarChap2_M1 = s[2];
		AllStarChap3_M1 = s[3];
		AllStarChap4_M1 = s[4];
		AllStarChap5_M1 = s[5];
		AllStarChap6_M1 = s[6];
		UpdateChangeScore();
	}

	public static void CountAllMode2()
	{
		int[] s = CountChapters("Star_Mode2Ch");
		AllStarChap0_M2 = s[0];
		AllStarChap1_M2 = s[1];
		AllStarChap2_M2 = s[2];
		AllStarChap3_M2 = s[3];
		AllStarChap4_M2 = s[4];
		AllStarChap5_M2 = s[5];
		AllStarChap6_M2 = s[6];
		UpdateChangeScore();
	}

	public static void CountAllMode3()
	{
		// The M3 fields are filled from keys with the Star_Mode4Ch prefix.
		int[] s = CountChapters("Star_Mode4Ch");
		AllStarChap0_M3 = s[0];
		AllStarChap1_M3 = s[1];
		AllStarChap2_M3 = s[2];
		AllStarChap3_M3 = s[3];
		AllStarChap4_M3 = s[4];
		AllStarChap5_M3 = s[5];
		AllStarChap6_M3 = s[6];
		UpdateChangeScore();
	}

	public static void CountMissionStar()
	{
		// The total is reset first because the sum is rebuilt from scratch. Keys run from
		// Star_Mission1 to Star_Mission100, and a missing key counts as 0. This method does not
		// call UpdateChangeScore.
		AllGetStarMission = 0;
		for (int i = 1; i <= 100; i++)
		{
			AllGetStarMission += PlayerPrefs.GetInt("Star_Mission" + i, 0);
		}
	}

	//重新加總
	/// <summary>
	/// The mode totals follow the chapter fields.
	/// </summary>
	public static void UpdateChangeScore()
	{
		// Totals are recomputed only from the chapter fields, not from PlayerPrefs, so call this
		// after changing any chapter field to keep the totals in step.
		AllGetStar = AllStarChap0_M1 + AllStarChap1_M1 + AllStarChap2_M1 + AllStarChap3_M1 + AllStarChap4_M1 + AllStarChap5_M1 + AllStarChap6_M1;
		AllGetStarMode2 = AllStarChap0_M2 + AllStarChap1_M2 + AllStarChap2_M2 + AllStarChap3_M2 + AllStarChap4_M2 + AllStarChap5_M2 + AllStarChap6_M2;
		AllGetStarMode3 = AllStarChap0_M3 + AllStarChap1_M3 + AllStarChap2_M3 + AllStarChap3_M3 + AllStarChap4_M3 + AllStarChap5_M3 + AllStarChap6_M3;
	}

	//stages 1-100 of chapters 0-6
	static int[] CountChapters(string key)
	{
		// Each count reads 7 chapters × 100 stages = 700 keys, and a missing key reads 0. For
		// example, 3 stars on each of 10 stages in a chapter gives 30.
		int[] stars = new int[7];
		for (int c = 0; c <= 6; c++)
		{
			for (int s = 1; s <= 100; s++)
			{
				stars[c] += PlayerPrefs.GetInt(key + c + "_St" + s, 0);
			}
		}
		return stars;
	}
}
