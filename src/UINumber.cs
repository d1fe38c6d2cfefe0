using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 數字顯示
/// </summary>
public class UINumber : MonoBehaviour
{
	int current;

	public void SetNumber(int number)
	{
		StopAllCoroutines();
		current = number;
		Show("" + number);
	}

	public void SetNumber(string number)
	{
		StopAllCoroutines();
		Show(number);
	}

	public void SetNumber(float time, int target)
	{
		NumberTo(time, target);
	}

	//跳數字
	/// <summary>
	/// Counts from the shown number up to the target over the time.
	/// </summary>
	public void NumberTo(float time, int target)
	{
		StopAllCoroutines();
		StartCoroutine(CountTo(time, target));
	}

	IEnumerator CountTo(float time, int target)
	{
		int from = current;
		for (float t = 0; t < time; t += Time.deltaTime)
		{
			current = from + (int)((target - from) * t / time);
			Show("" + current);
			yield return null;
		}
		current = target;
		Show("" + target);
	}

	/// <summary>
	/// Shows a number (or a short text such as "+100") on the Text of its object.
	/// </summary>
	void Show(string number)
	{
		GetComponent<Text>().text = number;
	}
}
