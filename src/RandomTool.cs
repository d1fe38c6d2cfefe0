/*
 * Builds and shuffles integer and character sequences with Unity's random generator. The two
 * generators fill 0 to NumberLength-1 in order and then swap each slot with a randomly picked
 * slot, so the result holds every value exactly once. The two RandomArrayContent overloads run the
 * same swap pass in place on a caller's list.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomTool : MonoBehaviour {

	/// <summary>
	/// 產生一堆不重複的亂數 陣列
	/// </summary>
	public static int[] RandomNumber(int NumberLength){
      
		// 建立陣列
       int[] Origi_Array = new int[NumberLength];
       for(int i = 0; i < NumberLength; i++) {
		    // 設定陣列元素的值
           Origi_Array[i] = i;
       }
       // Random.Range with int arguments excludes the upper bound, so every picked index lies in
       // 0..NumberLength-1. A length of 0 skips both loops and returns an empty array.
       for(int i = 0; i < NumberLength; i++) {
		     //產生0~NumberLength的隨機值
             int ran_Num_Value = UnityEngine.Random.Range(0, NumberLength);
             int temp = Origi_Array[i];  
             Origi_Array[i] = Origi_Array[ran_Num_Value];
             Origi_Array[ran_Num_Value] = temp;
       }

        return Origi_Array;
     }//產生亂數

	/// <summary>
	/// 產生一堆不重複的亂數 串列
	/// </summary>
    public static List<int> RandomListNumber(int NumberLength){
    	
    	// 建立陣列
    	List<int> Origi_Array=new List<int>();
    	for(int i = 0; i < NumberLength; i++) {
            // 設定陣列元素的值
           Origi_Array.Add (i);
        }
        for(int i = 0; i < NumberLength; i++) {
            //產生0~NumberLength的隨機值
            int ran_Num_Value = UnityEngine.Random.Range(0, NumberLength);
            int temp = Origi_Array[i];  
            Origi_Array[i] = Origi_Array[ran_Num_Value];
            Origi_Array[ran_Num_Value] = temp;
          }
     
        return Origi_Array;
     }//產生亂數

    /// <summary>
    /// Shuffles the given list in place and returns that same list object, so the caller's own
    /// reference already sees the new order.
    /// </summary>
    public static List<char> RandomArrayContent(List<char> myList)
    {
        for (int i = 0; i < myList.Count; i++)
        {
            int ran_Num_Value = UnityEngine.Random.Range(0, myList.Count);
            char temp = myList[i];
            myList[i] = myList[ran_Num_Value];
            myList[ran_Num_Value] = temp;
        }

        return myList;
    }

    public static void RandomArrayContent(List<int> myList)
    {
        for (int i = 0; i < myList.Count; i++)
        {
            int ran_Num_Value = UnityEngine.Random.Range(0, myList.Count);
            int temp = myList[i];
            myList[i] = myList[ran_Num_Value];
            myList[ran_Num_Value] = temp;
        }
    }
}
