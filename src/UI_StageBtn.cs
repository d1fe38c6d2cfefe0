/*
 * Draws one stage tile. UpdateData picks a background from the chapter and game mode and a star
 * sprite from saved progress, and makes the tile clickable. ResetBut shows a non-clickable tile
 * with zero stars. OnBtn reports clicks through OnStageBtn.
 */
using UnityEngine;
using UnityEngine.UI;


public class UI_StageBtn : MonoBehaviour
{
  public delegate void OnBtnEvent(UI_StageBtn StBtn);
  public int stage = 0;
  public UINumber StageNumber;
  public Image BG;
  public Image StageStar;
  public Sprite[] BGSprite;
  public Sprite[] StarSprite;
  public Button SButton;
  public OnBtnEvent OnStageBtn;

  public void UpdateData(int userChapter, int userStage)
  {
    // Each mode uses its own range of BGSprite, starting at 0 for COMPLETE, 8 for INLISTEN and 19
    // for SENLISTEN, so chapter 2 in INLISTEN shows BGSprite[10]; any other mode leaves the
    // background as it was.
    switch(GameData.GameMode)
    {
      case  GameData.Mode.COMPLETE:
        BG.sprite = BGSprite[userChapter];
        break;

      case GameData.Mode.INLISTEN:
        BG.sprite = BGSprite[userChapter + 8];
        break;

      case GameData.Mode.SENLISTEN:
        BG.sprite = BGSprite[userChapter + 19];
        break;
    }

    SButton.interactable = true;

    // The saved star count is used directly as the StarSprite index, for example the key
    // Star_Ch2_St3 in COMPLETE mode. A key that was never saved gives sprite 0, and any mode other
    // than COMPLETE and INLISTEN reads the Mode4 key.
    if(GameData.GameMode == GameData.Mode.COMPLETE)
    {
      StageStar.sprite =  StarSprite[PlayerPrefs.GetInt("Star_Ch" + userChapter + "_St" + userStage, 0)];
    }
    else if(GameData.GameMode == GameData.Mode.INLISTEN)
    {
      StageStar.sprite =  StarSprite[PlayerPrefs.GetInt("Star_Mode2Ch" + userChapter + "_St" + userStage, 0)];
    }
    else
    {
      StageStar.sprite =  StarSprite[PlayerPrefs.GetInt("Star_Mode4Ch" + userChapter + "_St" + userStage, 0)];
    }
  }
	public void ResetBut()
	{
		switch(GameData.GameMode)
		{
		case  GameData.Mode.COMPLETE:
			BG.sprite = BGSprite[7];
			break;

		case GameData.Mode.INLISTEN:
			BG.sprite = BGSprite[15];
			break;

		case GameData.Mode.SENLISTEN:
			BG.sprite = BGSprite[16];
			break;
		}
		
		SButton.interactable = false;
		StageStar.sprite =  StarSprite[0];
	}
  public void OnBtn()
  {
    if(OnStageBtn != null)
    {
      this.OnStageBtn(this);
    }
  }

}
