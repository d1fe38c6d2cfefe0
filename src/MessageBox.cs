/*
 * Shows a single message panel that fades in through Tool_iTween, then either closes itself, waits
 * for a tap, or stays until CloseBox. Each show call first stops running coroutines, so a new
 * message replaces the old one mid-animation. MyStatus tracks the phase: Wait during fades, Show
 * when a tap may close it, Showing when only CloseBox closes it, and Close when hidden.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class MessageBox : MonoBehaviour {
	public Tool_iTween Box;
	private enum Status
	{
		Show,
		Showing,
		Close,
		Wait
	}
	private Status MyStatus = Status.Close;

	public Text message;

	public GameObject Medle;
	private Vector3 TextOriginalPosition;
	// Use this for initialization
	void Start () {
		// Records the text position so the reward layout, which shifts the text 30 units down, can
		// be undone.
		TextOriginalPosition = message.transform.position;
	}

	// 顯示訊息在畫面上，會自動關閉
	public void ShowBox_AutoClose(string _message) {
		StopAllCoroutines ();
		HideReward ();
		message.text = _message;
		StartCoroutine ( Show(0.9f , true) );
	}

	// 顯示訊息在畫面上，會自動關閉，等待數秒
	public void ShowBox_AutoClose(string _message , float waitTime) {
		StopAllCoroutines ();
		HideReward ();
		message.text = _message;
		StartCoroutine ( Show(waitTime , true) );
	}

	// 顯示訊息在畫面上，需要點擊關閉
	public void ShowBox(string _message) {
		StopAllCoroutines ();
		HideReward ();
		message.text = _message;
		StartCoroutine ( Show(0.2f , false) );
	}

	// 顯示訊息在畫面上，需要點擊關閉
	public void ShowBox(string _message , float SkipTime) {
		StopAllCoroutines ();
		HideReward ();
		message.text = _message;
		StartCoroutine ( Show(SkipTime , false) );
	}

	// 顯示獎勵訊息在畫面上，需要點擊關閉
	public void ShowRewardBox(string _message) {
		// Skips HideReward because it shows the medal and lowers the text itself.
		Medle.SetActive (true);
		StopAllCoroutines ();
		message.text = _message;
		message.transform.position = TextOriginalPosition + new Vector3(0 , -30 , 0);
		StartCoroutine ( Show(0.1f , false) );
	}

	//顯示訊息不關閉
	public void ShowBox_NotClose(string _message) {
		StopAllCoroutines ();
		HideReward ();
		message.text = _message;
		StartCoroutine ( Show_NotClose() );
	}


	// 收起被打斷的獎勵訊息：獎章與下移的文字
	void HideReward() {
		if (Medle.activeSelf) {
			Medle.SetActive (false);
			message.transform.position = TextOriginalPosition;
		}
	}

	//=====Event

	public void TapClose(){
		// Taps count only in Show, so boxes from ShowBox_NotClose and boxes still fading ignore
		// them.
		if (MyStatus == Status.Show) {
			StartCoroutine (Close ());
		}
	}

	public void CloseBox(){
		StopAllCoroutines ();
		StartCoroutine ( Close() );
	}

	//=====================================
	// 執行：顯示
	IEnumerator Show(float waitTime , bool AutoClose) {
		MyStatus = Status.Wait;
		iTween.Stop (Box.gameObject);

		Box.gameObject.SetActive (true);
		Box.ColorTo (new Color (1, 1, 1 , 1) , 0.2f);
		yield return new WaitForSeconds (0.2f);

		// The total delay is the 0.2 s fade plus waitTime, e.g. 1.1 s for ShowBox_AutoClose.
		yield return new WaitForSeconds (waitTime);

		if (AutoClose) {
			StartCoroutine (Close());
		} else {
			MyStatus = Status.Show;
		}
	}

	// 執行：顯示不關閉
	IEnumerator Show_NotClose() {
		MyStatus = Status.Wait;
		iTween.Stop (Box.gameObject);

		Box.gameObject.SetActive (true);
		Box.ColorTo (new Color (1, 1 , 1, 1) , 0.3f);
		yield return new WaitForSeconds (0.3f);

		MyStatus = Status.Showing;

	}

	// 執行：隱藏
	IEnumerator Close() {
		MyStatus = Status.Wait;
		iTween.Stop (Box.gameObject);

		Box.ColorTo (new Color (1, 1 , 1, 0) , 0.3f);
		// Waits 0.4 s, slightly longer than the 0.3 s fade, before deactivating, then hides the
		// medal and restores the text position.
		yield return new WaitForSeconds (0.4f);
		Box.gameObject.SetActive (false);

		Medle.SetActive (false);
		message.transform.position = TextOriginalPosition;
		MyStatus = Status.Close;
	}
}
