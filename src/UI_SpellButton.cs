/*
 * A button that passes itself to whatever handler is assigned to OnStageBtn when clicked, so the
 * handler can read index.
 */
using UnityEngine;
using UnityEngine.UI;


public class UI_SpellButton : MonoBehaviour
{
  public Text Alphabet;
  public delegate void OnBtnEvent(UI_SpellButton StBtn);
  public int index = 0;
  public OnBtnEvent OnStageBtn;

  public void LoadData(int userChapter, int userStage)
  {

  }

  public void OnBtn()
  {
    if(OnStageBtn != null)
    {
      this.OnStageBtn(this);
    }
  }
}
