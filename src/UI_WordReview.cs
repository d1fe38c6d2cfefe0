/*
 * Fills one row of a word review from VocabularyData and the stored answer results. It passes
 * add-word and play-voice clicks, with the row itself, to their handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_WordReview : MonoBehaviour
{
  public delegate void OnBtnEvent(UI_WordReview WordReviewObj);
  public int id;
  public Text Word;
  public Text Description;
  public Image UICorrect;
  public Sprite[] CorrectSprite;
  public GameObject AddWordBtn;
  public OnBtnEvent OnAddEvent;
  public OnBtnEvent OnPlayVoiceEvent;
  public void DataLoad(int SetId, VocabularyData QuestionData)
  {
    id = SetId;
    Word.text = QuestionData.EnglishList[SetId];
    Description.text = QuestionData.DescriptionList[SetId];

    // SetId must be a valid index in EnglishList, DescriptionList and AnsResultData.AnsCorrect. A
    // correct answer shows CorrectSprite[1] and a wrong one shows CorrectSprite[0].
    if(AnsResultData.AnsCorrect[SetId])
      UICorrect.sprite = CorrectSprite[1];
    else
      UICorrect.sprite = CorrectSprite[0];

    // Chapter 7 hides the add button; this code does not show it again for other chapters.
    if(GameData.Chapter == 7)
     AddWordBtn.SetActive(false);
  }

  public void OnAddWordBtn()
  {
    if(OnAddEvent != null)
    {
      OnAddEvent(this);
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
