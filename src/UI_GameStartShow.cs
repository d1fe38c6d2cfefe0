/*
 * Fills the level intro screen from GameData when the object starts: the level title, the mode
 * icon and the stage number. The title depends on GameData.UserLanguage and Chapter, the icon on
 * GameMode, and the stage label on Chapter.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GameStartShow : MonoBehaviour {
	//宣告--------------

	//關卡名稱
	public Text ChapName;
	//遊戲模式的Icon
	public Image ModeIcon;
	//關卡數字
	public Text StageNumber;

	//行為--------------

	//取代原本的Start，先取得基本資訊
	void Start () 
	{
		SetName();//設置關卡名稱
		SetIcon();//設置遊戲模式Icon
		SetStageNum();//設置關卡數字
	}

	//設置關卡名稱
	void SetName(){
		// Only "CN" picks the simplified name set; any other language uses the traditional set.
		// Chapter values without a case, such as 8, leave the title unchanged.
		if( GameData.UserLanguage == "CN" )
			switch( GameData.Chapter ){
			case 0:
				ChapName.text = "常用短语";
				break;
			case 1:
				ChapName.text = "四级常考单词①";
				break;
			case 2:
				ChapName.text = "四级常考单词②";
				break;
			case 3:
				ChapName.text = "六级常考单词①";
				break;
			case 4:
				ChapName.text = "六级常考单词②";
				break;
			case 5:
				ChapName.text = "托业常考单词";
				break;
			case 6:
				ChapName.text = "托福常考单词";
				break;
			case -1:
				ChapName.text = "雅思常考单词";
				break;
			case 7:
				ChapName.text = "词库挑战";
				break;
			case 9:
				// Mission titles are indexed by Stage-1, so Stage 1 reads the first entry and
				// Stage must be at least 1.
				ChapName.text = Main_Mission.MissionNameCN[GameData.Stage-1];
			    break;
			}
		else
			switch( GameData.Chapter ){
			case 0:
				ChapName.text = "迪克生片語";
				break;
			case 1:
				ChapName.text = "全民英檢初級";
				break;
			case 2:
				ChapName.text = "全民英檢中級";
				break;
			case 3:
				ChapName.text = "全民英檢中高級";
				break;
			case 4:
				ChapName.text = "全民英檢高級";
				break;
			case 5:
				ChapName.text = "多益常考單字";
				break;
			case 6:
				ChapName.text = "托福常考單字";
				break;
			case -1:
				ChapName.text = "雅思常考單字";
				break;
			case 7:
				ChapName.text = "字庫挑戰";
				break;
			case 9:
				ChapName.text = Main_Mission.MissionNameTW[GameData.Stage-1];
				break;
			}

	}

	//設置遊戲模式Icon
	void SetIcon(){
		switch( GameData.GameMode ){
			case 1:
				ModeIcon.sprite = Resources.Load<Sprite>("LoadImage/Btn_Mode1");
				break;
			case 2:
				ModeIcon.sprite = Resources.Load<Sprite>("LoadImage/Btn_Mode2");
				break;
			// Mode 4 uses the third icon. Other modes, such as 3, keep the icon already shown.
			case 4:
				ModeIcon.sprite = Resources.Load<Sprite>("LoadImage/Btn_Mode3");
				break;
		}
	}

	//設置關卡數字
	void SetStageNum(){
		// Chapters up to 6, including -1, show the stage number; higher chapters such as 7 and 9
		// show "---".
		if( GameData.Chapter <= 6 )
			StageNumber.text = "" + GameData.Stage;
		else
			StageNumber.text = "---";
	}
}
