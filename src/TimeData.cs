using UnityEngine;
using System;

/// <summary>
/// 時間紀錄
/// </summary>
public static class TimeData
{
	/// <summary>
	/// True once a new day has begun since the last draw; the day is then kept as drawn.
	/// </summary>
	public static bool CompareDayWordTime()
	{
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		// DayWordTime holds the day on which the daily word was last drawn.
		if (PlayerPrefs.GetString("DayWordTime", "") == today)
		{
			return false;
		}
		PlayerPrefs.SetString("DayWordTime", today);
		return true;
	}
}
