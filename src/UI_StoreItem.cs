/*
 * Shows one in-app purchase entry chosen by index. On Awake it maps index to a store product ID,
 * fills in the title for the user's language and checks a saved purchase flag to show the entry as
 * sold out. A click reaches OnBuyEvent only while the item is unsold. BuyItem stores the purchase
 * flag and switches the entry to its sold-out look. Index must be set before Awake, because the
 * three setup steps read it only then.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class UI_StoreItem : MonoBehaviour
{
  public delegate void OnBtnEvent(UI_StoreItem StoreItemObj);
  public int index = 0; 
  public enum ItemtStatus { Normal, Unverified }
  public OnBtnEvent OnBuyEvent;
  public ItemtStatus MyItemtStatus = ItemtStatus.Unverified;

	public bool Consuming = false;
	public string ProductID;
	public bool SoldOut;
	public Image UI_Buy;
	public GameObject SoldOutImage;
	public Text Title;
	public Text Price;

  void Awake()
	{
		KeySet();
		LanguageSet();
		SoldOutCheck();
	}
	
	void KeySet()
	{
		// Indexes 0 to 5 each map to one product ID, and any other index leaves ProductID unset.
		// Consuming is false for every listed product.
		switch(index)
		{
    case 0:
			ProductID = "com.chaos.engapp.buygept3";
      Consuming = false;
		break;

    case 1:
			ProductID = "com.chaos.engapp.buygept4";
      Consuming = false;
		break;

    case 2:
			ProductID = "com.chaos.engapp.buytoeic";
      Consuming = false;
		break;

    case 3:
			ProductID = "com.chaos.engapp.buytoefl";
      Consuming = false;
		break;

    case 4:
			ProductID = "com.chaos.engapp.buyremoveads";
      Consuming = false;
		break;
    case 5:
			ProductID = "com.chaos.engapp.buyspace";
      Consuming = false;
		break;
		}
	}

  private void LanguageSet()
  {
    // Only the exact value CN selects the first set of titles; every other language value uses the
    // second set.
    if(GameData.UserLanguage == "CN")
    {
      switch(index)
      {
        case 0:
          Title.text = "开启六級常考單詞① ";
          break;

        case 1:
          Title.text = "开启六级常考单词②";
          break;

        case 2:
          Title.text = "开启托业常考单词";
          break;

        case 3:
          Title.text = "开启托福常考单词";
          break;

        case 4:
          Title.text = "永久移除弹出式广告";
          break;

        case 5:
          Title.text = "扩充所有单词本容量至200";
          break;
			}
		}
		else
		{
			switch(index)
			{
			case 0:
				Title.text = "開啟全民英檢中高級課程";
				break;
				
			case 1:
				Title.text = "開啟全民英檢高級課程";
				break;
				
			case 2:
				Title.text = "開啟TOEIC常考單字課程";
				break;
				
			case 3:
				Title.text = "開啟TOEFL常考單字課程";
				break;
				
			case 4:
				Title.text = "永久移除彈出式廣告";
				break;
				
			case 5:
				Title.text = "擴充所有單字本容量至200";
				break;
        }
    }

  }

  public void OnBuyBtn()
  {
    if(OnBuyEvent != null && !SoldOut)
    {
      this.OnBuyEvent(this);
    }
  }

  public bool SoldOutCheck()
  {
  	// Each index reads its own PlayerPrefs flag, where 1 means bought. This code only ever sets
  	// SoldOut to true, so a true value set earlier is kept even when the flag is 0.
  	switch(index)
  	{
  	case 0:
  		if(PlayerPrefs.GetInt("buyGEPT3", 0) == 1)
  			SoldOut = true;
  		break;
  	
  	case 1:
  		if(PlayerPrefs.GetInt("buyGEPT4", 0) == 1)
  			SoldOut = true;
  		break;
  	
  	case 2:
  		if(PlayerPrefs.GetInt("buyTOEIC", 0) == 1)
  			SoldOut = true;
  		break;
  	
  	case 3:
  		if(PlayerPrefs.GetInt("buyTOEFL", 0) == 1)
  			SoldOut = true;
  		break;
  	
  	case 4:
  		if(PlayerPrefs.GetInt("RemoveADS", 0) == 1)
  			SoldOut = true;
  		break;
  	case 5:
  		if(PlayerPrefs.GetInt("buySPACE", 0) == 1)
  			SoldOut = true;
  		break;
  	}

  	// A sold-out entry shows the sold-out image and hides both the buy image and the parent object
  	// of the price.
  	if(SoldOut)
  	{
  		SoldOutImage.SetActive(true);
  		this.UI_Buy.GetComponent<Button>().interactable = false;
  		this.UI_Buy.gameObject.SetActive(false);
  		this.Price.transform.parent.gameObject.SetActive(false);
  	}

  	return SoldOut;
  }

  public void BuyItem()
  {
    switch(index)
    {
      case 0:
        PlayerPrefs.SetInt("buyGEPT3", 1);
        break;
      
      case 1:
        PlayerPrefs.SetInt("buyGEPT4", 1);
        break;
      
      case 2:
        PlayerPrefs.SetInt("buyTOEIC", 1);
        break;
      
      case 3:
        PlayerPrefs.SetInt("buyTOEFL", 1);
        break;
      
      case 4:
        PlayerPrefs.SetInt("RemoveADS", 1);
        break;
      // Besides the saved flag, this item also raises GameData.WordMaxCount to 200 for the running
      // session.
      case 5:
        PlayerPrefs.SetInt("buySPACE", 1);
        GameData.WordMaxCount = 200;
        break;
    }
    // Save writes the flag to storage immediately instead of waiting for Unity's own save on exit.
    PlayerPrefs.Save();

    SoldOut = true;
    SoldOutImage.SetActive(true);
    this.UI_Buy.gameObject.SetActive(false);
    this.UI_Buy.GetComponent<Button>().interactable = false;

  }
}
