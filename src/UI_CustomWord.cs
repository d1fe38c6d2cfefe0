/*
 * One word row that fills its word and description text from one of six word books by index, and
 * forwards its delete and voice button presses to subscribers. DataLoad sets Id, the index this
 * row stands for, so it must run before subscribers rely on Id.
 */
using UnityEngine;
using UnityEngine.UI; 

public class UI_CustomWord : MonoBehaviour
{
	//單字內容
	public int Id;
	public Text CustomWord,Description,wordNum;

	// ================================================== UI事件
	// 自定義單字的界面事件
	// 1 註冊事件
	// （加入的委託用分號隔開）
	public delegate void OnBtnEvent(UI_CustomWord CustomWordObj);
	public OnBtnEvent OnDelEvent;
	public OnBtnEvent OnPlayVoiceEvent;

	// 存取檔案資訊
	public void DataLoad(int SetId, int BookNum)
	{
		//設定ID此按鈕帶領接下來單字的內容
		//並更換成此按鵑的文字
		//* 非常重要的一環
		Id = SetId;
		// Book 1 is CustomWordData, 2 is WrongWordData and 3 to 6 are UserWordData1 to 4. Any
		// other number stores Id but leaves both texts unchanged. The index must be valid for that
		// book's lists.
		switch (BookNum) {
		case 1:
			CustomWord.text = CustomWordData.CustomWord.EnglishList [Id];
			Description.text = CustomWordData.CustomWord.DescriptionList [Id];
			break;
		case 2:
			CustomWord.text = WrongWordData.WrongWord.EnglishList [Id];
			Description.text = WrongWordData.WrongWord.DescriptionList [Id];
			break;
		case 3:
			CustomWord.text = UserWordData1.UserWord1.EnglishList [Id];
			Description.text = UserWordData1.UserWord1.DescriptionList [Id];
			break;
		case 4:
			CustomWord.text = UserWordData2.UserWord2.EnglishList [Id];
			Description.text = UserWordData2.UserWord2.DescriptionList [Id];
			break;
		case 5:
			CustomWord.text = UserWordData3.UserWord3.EnglishList [Id];
			Description.text = UserWordData3.UserWord3.DescriptionList [Id];
			break;
		case 6:
			CustomWord.text = UserWordData4.UserWord4.EnglishList [Id];
			Description.text = UserWordData4.UserWord4.DescriptionList [Id];
			break;
		}
	}

	//觸發刪除單字事件
	public void OnDelWordBtn(){
		// With no subscriber the press does nothing instead of invoking a null delegate.
		if (OnDelEvent != null)
		{
			OnDelEvent(this);
		}
	}

	//觸發撥放英文語音事件
	public void OnPlayVoiceBtn(){
		if (OnPlayVoiceEvent != null)
		{
			OnPlayVoiceEvent(this);
		}
	}
}
