/*
 * Button wrapper that passes itself to OnFaceBtn subscribers when pressed, so one handler can tell
 * buttons apart by ButtonNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FaceButton : MonoBehaviour {
	public Image BG;

	public int ButtonNum;

	// ================================================== UI事件
	//註冊事件
	// (加入的委託用分號隔開)
	//被觸發後，執行的方法
	public delegate void OnBtnEvent(UI_FaceButton FaceBtn);
	public OnBtnEvent OnFaceBtn;

	public GameObject Price;
	// 按鈕事件
	//玩家觸發方式
	public void OnBtn()
	{
		if( OnFaceBtn != null)
		{
			OnFaceBtn(this);
		}
	}	
}
