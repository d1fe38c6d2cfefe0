/*
 * Keeps static quiz-round results and turns an answer time into a star rating, adding the points
 * for that answer to the running score.
 */
using UnityEngine;

public class AnsResultData {

	public static bool[] AnsCorrect = new bool[10];
	public static int CorrectCount = 0;
	public static int score = 0;
	public static int AnsScore = 0;// 10回每次的得分


	public static void ResetData()
	{
		for(int i=0; i<AnsCorrect.Length; i++)
		{
			AnsCorrect[i] = false;	
		}
		score = 0;
		CorrectCount = 0;
	}


	/// <summary>
	/// Larger AnswerTime earns more: 6 gives 2 stars and (int)(6*10+20)=80 points, 2 gives 1 star
	/// and 51, and zero or less gives 0 stars and adds nothing.
	/// </summary>
	public static int AnswerCheck(float AnswerTime)
	{
		int starResult = 0;		
		if(AnswerTime >= 7.5F)
		{
			starResult = 3;
            AnsScore = 100;
			score += AnsScore;			
		}
		else if(AnswerTime >= 5F)
		{
			starResult = 2;
            AnsScore = (int)(AnswerTime * 10 + 20);
			score += AnsScore;
		}
		else if(AnswerTime > 0)
		{
			starResult = 1;
			AnsScore = (int)(AnswerTime * 3 + 45);
			score += AnsScore;
		}
		else
		{
            AnsScore = 0;    
			starResult = 0;
		}

		return starResult;
	}

}
