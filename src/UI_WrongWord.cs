/*
 * Displays one stored wrong word from WrongWordData.WrongWord by index. It passes delete and
 * play-voice clicks, with the row itself, to their handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_WrongWord : MonoBehaviour {
  public delegate void OnBtnEvent(UI_WrongWord WrongWordObj);
  public int Id;
  public Text WrongWord;
  public Text Description;
  public Text Count;
  public Text wordNum;
  public OnBtnEvent OnDelEvent;
  public OnBtnEvent OnPlayVoiceEvent;

  /// <summary>
  /// Id indexes both EnglishList and DescriptionList, so it must be in range for both; Count and
  /// wordNum are not filled in here.
  /// </summary>
  public void DataLoad(int SetId)
  {
    Id = SetId;
    WrongWord.text = WrongWordData.WrongWord.EnglishList[Id];
    Description.text = WrongWordData.WrongWord.DescriptionList[Id];
  }

  public void OnDelWordBtn()
  {
    if(OnDelEvent != null)
    {
      OnDelEvent(this);
    }
  }

  public void OnPlayVoiceBtn()
  {
    if(OnPlayVoiceEvent != null)
    {
      OnPlayVoiceEvent(this);
    }
  }
}
