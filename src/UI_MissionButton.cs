/*
 * Fills one mission-list button from saved progress. UpdateData reads the stage's star count and
 * unlock flag from PlayerPrefs, picks a localized name from Main_Mission's tables, records the
 * stage in ButtonNum and has SetIcon choose a background sprite. A tap goes through OnBtn to the
 * handler stored in TapBtn, which receives the button itself. UpdateData must run before a tap for
 * ButtonNum to hold the stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MissionButton : MonoBehaviour
{
	public Image BG;
	/// <summary>
	/// Stage number this button shows. Only UpdateData sets it, so a handler reads it to learn
	/// which stage was tapped.
	/// </summary>
	public int ButtonNum;
	public Text Name;
	public GameObject LockIcon;

	/// <summary>
	/// Indexed by the saved star count for the stage, so it needs one entry for each possible
	/// count, starting from zero.
	/// </summary>
	public Sprite[] StarSprite;
	public Image StageStar;

	public Sprite[] IconSprites;
	public GameObject StarBG;
	public Image BG2;

	/// <summary>
	/// The tapped button is passed in, so a single method can serve every button in the list.
	/// </summary>
	public delegate void OnBtnEvent(UI_MissionButton Btn);
	public OnBtnEvent TapBtn;
	public void OnBtn()
	{
		// With no handler assigned, the null check makes a tap do nothing.
		if(TapBtn != null) TapBtn(this);
	}

	public void UpdateData(int StageNum)
	{
		// A stage with no saved count reads 0 and shows StarSprite[0]. A saved count at or beyond
		// the array length would throw.
		StageStar.sprite = StarSprite[PlayerPrefs.GetInt("Star_Mission" + StageNum, 0)];

		// Stage numbers start at 1 and the name tables at 0, so stage 1 reads entry 0. Any
		// language other than "CN" uses the TW table.
		if(GameData.UserLanguage == "CN") Name.text = Main_Mission.MissionNameCN[StageNum-1];
		else Name.text = Main_Mission.MissionNameTW[StageNum-1];

		ButtonNum = StageNum;
		SetIcon(StageNum);

		// Only a stored value of exactly 1 unlocks. A missing key or any other value shows the
		// lock, hides the star background and uses the off colour.
		if( PlayerPrefs.GetInt("NewMission" + StageNum, 0) == 1)
		{
			LockIcon.SetActive(false);
			StarBG.SetActive(true);
			BG.color = GameData.ColorON;
			BG2.color = GameData.ColorON;
		}else{
			LockIcon.SetActive(true);
			StarBG.SetActive(false);
			BG.color = GameData.ColorOFF;
			BG2.color = GameData.ColorOFF;
		}
	}

	/// <summary>
	/// Maps stage numbers to icon sprites in blocks. Stages up to 66 share one icon per three
	/// (M1–M22), 67–84 share one per pair, 85 and 86 each get their own, 87–98 go in pairs, and 99
	/// and 100 stand alone. Example: stage 70 falls in 69–70 and gets M24.
	/// </summary>
	private void SetIcon(int StageNum)
	{
		switch (StageNum) 
		{
			case 1:
			case 2:
			case 3:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M1");
			break;
			case 4:
			case 5:
			case 6:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M2");
			break;
			case 7:
			case 8:
			case 9:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M3");
			break;
			case 10:
			case 11:
			case 12:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M4");
			break;
			case 13:
			case 14:
			case 15:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M5");
			break;
			case 16:
			case 17:
			case 18:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M6");
			break;
			case 19:
			case 20:
			case 21:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M7");
			break;
			case 22:
			case 23:
			case 24:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M8");
			break;
			case 25:
			case 26:
			case 27:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M9");
			break;
			case 28:
			case 29:
			case 30:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M10");
			break;
			case 31:
			case 32:
			case 33:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M11");
			break;
			case 34:
			case 35:
			case 36:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M12");
			break;
			case 37:
			case 38:
			case 39:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M13");
			break;
			case 40:
			case 41:
			case 42:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M14");
			break;
			case 43:
			case 44:
			case 45:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M15");
			break;
			case 46:
			case 47:
			case 48:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M16");
			break;
			case 49:
			case 50:
			case 51:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M17");
			break;
			case 52:
			case 53:
			case 54:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M18");
			break;
			case 55:
			case 56:
			case 57:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M19");
			break;
			case 58:
			case 59:
			case 60:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M20");
			break;
			case 61:
			case 62:
			case 63:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M21");
			break;
			case 64:
			case 65:
			case 66:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M22");
			break;
			// From here the blocks shrink to two stages per icon.
			case 67:
			case 68:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M23");
			break;
			case 69:
			case 70:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M24");
			break;
			case 71:
			case 72:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M25");
			break;
			case 73:
			case 74:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M26");
			break;
			case 75:
			case 76:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M27");
			break;
			case 77:
			case 78:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M28");
			break;
			case 79:
			case 80:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M29");
			break;
			case 81:
			case 82:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M30");
			break;
			case 83:
			case 84:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M31");
			break;
			case 85:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M32");
			break;
			case 86:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M33");
			break;
			case 87:
			case 88:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M34");
			break;
			case 89:
			case 90:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M35");
			break;
			case 91:
			case 92:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M36");
			break;
			case 93:
			case 94:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M37");
			break;
			case 95:
			case 96:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M38");
			break;
			case 97:
			case 98:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M39");
			break;
			case 99:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M40");
			break;
			// A stage above 100 or below 1 matches no case, so BG keeps its current sprite.
			case 100:
			BG.sprite = Resources.Load<Sprite>("LoadImage/MissionIcons/M41");
			break;
		}
	}

}
