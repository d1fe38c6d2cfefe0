/*
 * Runs the in-app store scene. Start loads audio volumes from saved settings, places the scrollbar
 * for the screen's aspect ratio and fills default price labels. It then subscribes to each store
 * item's buy event and starts Google Play billing on Android or an IOSStoreManager on iPhone.
 * Store callbacks, wired in OnEnable and removed in OnDisable, overwrite item prices with the
 * store's own strings and finish, cancel or restore purchases. MyProcess gates input: buy, restore
 * and back act only in Standby, purchases and restores switch it to Purchase, and handlers such as
 * AchieveProduct and CancelBuy switch it back and hide WaitingBlock.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Prime31;

/// <summary>
/// Store menu.
/// </summary>
public class Main_Store : MonoBehaviour {

    /// <summary>
    /// Assigned only on iPhone, by StoreInit, and null on other platforms; the iOS callbacks,
    /// purchase and restore calls all go through it.
    /// </summary>
    private IOSStoreManager MyStore_IOS;

    /// <summary>
    /// Starts false and changes only through the billing supported and not supported events;
    /// together with HavequeryInventory it decides when the Android inventory query may run.
    /// </summary>
    bool isbillingSupported;
    /// <summary>
    /// Set true inside AndroidStoreInit just before querying, so the query from StoreInit or
    /// billingSupportedEvent runs at most once per scene instance, even if it later fails.
    /// </summary>
    bool HavequeryInventory;
    /// <summary>
    /// Replaced by the owned purchases from the inventory query. Restore removes entries from its
    /// front, and a purchase failing with response 7 searches it.
    /// </summary>
    List<GooglePurchase> GooglePurchases = new List<GooglePurchase>();

    /// <summary>
    /// Process.
    /// </summary>
    public enum Process
    {
        /// <summary>
        /// Ready
        /// </summary>
        Ready,

        /// <summary>
        /// Standby
        /// </summary>
        Standby,

        /// <summary>
        /// Purchase
        /// </summary>
        Purchase,

        /// <summary>
        /// wait
        /// </summary>
        wait,
    }

    /// <summary>
    /// The process.
    /// </summary>
    Process MyProcess;

    /// <summary>
    /// The store items.
    /// </summary>
    public UI_StoreItem[] StoreItems;

    /// <summary>
    /// The message box.
    /// </summary>
    public MessageBox messageBox;

    /// <summary>
    /// The scrollbar transform.
    /// </summary>
    public RectTransform ScrollbarTransform;
    /// <summary>
    /// The waiting block.
    /// </summary>
    public GameObject WaitingBlock;

    /// <summary>
    /// The product identifiers.
    /// </summary>
    List<string> ProductIDs = new List<string>();


    /// <summary>
    /// The s e_ back.
    /// </summary>
    public AudioClip SE_Back;
    /// <summary>
    /// The s e_ ok.
    /// </summary>
    public AudioClip SE_OK;
    /// <summary>
    /// The s e_ buy.
    /// </summary>
    public AudioClip SE_Buy;
    /// <summary>
    /// The SE audio player.
    /// </summary>
    public AudioSource SE_AudioPlayer;
    /// <summary>
    /// The background audio player.
    /// </summary>
    public AudioSource BG_AudioPlayer;


    #region For Language

    /// <summary>
    /// The price1.
    /// </summary>
    public Text Price1;

    /// <summary>
    /// The price2.
    /// </summary>
    public Text Price2;

    /// <summary>
    /// The price3.
    /// </summary>
    public Text Price3;

    /// <summary>
    /// The price4.
    /// </summary>
    public Text Price4;

    /// <summary>
    /// The price5.
    /// </summary>
    public Text Price5;

    /// <summary>
    /// The price6.
    /// </summary>
    public Text Price6;

    #endregion

    #region For Android
    /// <summary>
    /// Passed to GoogleIAB.init when running on Android.
    /// </summary>
    string AndroidKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    /// <summary>
    /// Product ID of the purchase in progress: set in OnBuyEvent, cleared on success or failure,
    /// and matched against GooglePurchases when a purchase fails with response 7.
    /// </summary>
    string ProductingID = string.Empty;
    #endregion
    /// <summary>
    /// True while an Android restore walks GooglePurchases; the consume callbacks check it to
    /// continue the restore instead of reporting an ordinary purchase result.
    /// </summary>
    bool Restoring;

    #region Event

    /// <summary>
    /// Both stores' static events are subscribed on every platform; only the active store raises
    /// them, and OnDisable detaches them so an inactive store scene gets no callbacks.
    /// </summary>
    void OnEnable()
    {
        IOSStoreManager.OnUseProduct += new IOSStoreManager.FinishBuyEvent(AchieveProduct);

        IOSStoreManager.ValidateFinish += new IOSStoreManager.ValidateProductEvent(ValidateFinish);

        IOSStoreManager.CancelBuy += new IOSStoreManager.FinishBuyEvent(CancelBuy);

        IOSStoreManager.OnCancelRestore += new IOSStoreManager.FinishBuyEvent(RestoreCancel);
        IOSStoreManager.OnCompleteRestore += new IOSStoreManager.FinishBuyEvent(RestoreOK);

        //For Android
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += ValidateFinish_Android;
        GoogleIABManager.queryInventoryFailedEvent += ValidateFailed_Android;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }
    void OnDisable()
    {
        // Removing a freshly constructed delegate works because delegate equality compares target
        // and method, so it matches the one added in OnEnable.
        IOSStoreManager.OnUseProduct -= new IOSStoreManager.FinishBuyEvent(AchieveProduct);

        IOSStoreManager.ValidateFinish -= new IOSStoreManager.ValidateProductEvent(ValidateFinish);

        IOSStoreManager.CancelBuy -= new IOSStoreManager.FinishBuyEvent(CancelBuy);

        IOSStoreManager.OnCancelRestore -= new IOSStoreManager.FinishBuyEvent(RestoreCancel);
        IOSStoreManager.OnCompleteRestore -= new IOSStoreManager.FinishBuyEvent(RestoreOK);


        //For Android
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= ValidateFinish_Android;
        GoogleIABManager.queryInventoryFailedEvent -= ValidateFailed_Android;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;

        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    #endregion

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start () {
        // Overrides any inspector value with this object's own AudioSource; AudioPlayerSet repeats
        // the same lookup.
        SE_AudioPlayer = this.GetComponent<AudioSource>();
        AudioPlayerSet();

        // UIInitialize and LanguageSet only touch layout and text, but StoreItemsInit must run
        // before StoreInit, because StoreInit sends the ProductIDs list it fills to the store.
        UIInitialize();

        LanguageSet();
        StoreItemsInit();
        StoreInit();

        // MyProcess becomes Standby only at the end of the fade-in, so buy, restore and back do
        // nothing during the first 0.3 seconds.
        StartCoroutine(InScene());
    }


    void Update()
    {
        //For PC
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Same Standby guard as the button, so Escape (also Unity's Android back key) cannot
            // leave the scene during a purchase, restore or exit fade.
            if (MyProcess == Process.Standby)
            {
                OnBackBtn();
            }
        }
    }

    /// <summary>
    /// Audios the player set.
    /// </summary>
    void AudioPlayerSet()
    {
        SE_AudioPlayer = this.GetComponent<AudioSource>();

        // A missing setting defaults to 1, meaning on; only a stored 0 mutes. Music plays at 0.8
        // volume and effects at full volume.
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0)
        {
            //BackgroudMusic Off
            BG_AudioPlayer.volume = 0;
        }
        else
        {
            //BackgroudMusic On
            BG_AudioPlayer.volume = 0.8f;
        }


        if (PlayerPrefs.GetInt("setting_SE", 1) == 0)
        {
            //SE Off
            SE_AudioPlayer.volume = 0;
        }
        else
        {
            //SE On
            SE_AudioPlayer.volume = 1f;
        }
    }


    /// <summary>
    /// Languages the set.
    /// </summary>
    void LanguageSet()
    {
        // With UserLanguage set to US here, the final dollar branch is the one taken; store
        // callbacks may later replace item prices with the store's own strings.
        string UserLanguage = "US";

        if (UserLanguage == "CN")
        {
            Price1.text = "RMB ¥6";
            Price2.text = "RMB ¥6";
            Price3.text = "RMB ¥12";
            Price4.text = "RMB ¥12";
            Price5.text = "RMB ¥12";
            Price6.text = "RMB ¥6";
        }
        else if (UserLanguage == "TW")
        {
            Price1.text = "NT $30";
            Price2.text = "NT $30";
            Price3.text = "NT $60";
            Price4.text = "NT $60";
            Price5.text = "NT $60";
            Price6.text = "NT $30";
        }
        else
        {
            Price1.text = "$ 0.99";
            Price2.text = "$ 0.99";
            Price3.text = "$ 1.99";
            Price4.text = "$ 1.99";
            Price5.text = "$ 1.99";
            Price6.text = "$ 0.99";
        }
    }


    /// <summary>
    /// UIs the initialize.
    /// </summary>
    void UIInitialize()
    {
        // Height over width, tested from the tallest threshold down so the first match wins:
        // 1920x1080 gives 1.78 and x = 318, 1024x768 gives 1.33 and x = 380.
        float Ratio = (float)Screen.height / (float)Screen.width;

        //Scrollbar Transform x
        if (Ratio > 1.7f)
        {
            ScrollbarTransform.localPosition = new Vector3(318f, 520f, 0);
        }
        else if (Ratio > 1.55f)
        {
            ScrollbarTransform.localPosition = new Vector3(354f, 520f, 0);
        }
        else if (Ratio > 1.4f)
        {
            ScrollbarTransform.localPosition = new Vector3(377f, 520f, 0);
        }
        else
        {
            ScrollbarTransform.localPosition = new Vector3(380f, 520f, 0);
        }
    }



    /// <summary>
    /// Stores the items init.
    /// </summary>
    void StoreItemsInit()
    {
        // Each item's buy button routes to OnBuyEvent, and IDs are collected in StoreItems order;
        // GetItemObj returns the first item for a repeated ID.
        for (int cal = 0; cal < StoreItems.Length; cal++)
        {
            StoreItems[cal].OnBuyEvent += OnBuyEvent;
            ProductIDs.Add(StoreItems[cal].ProductID);
        }
    }


    /// <summary>
    /// Stores the init.
    /// </summary>
    void StoreInit()
    {
        // The first switch creates or connects the platform store and the second asks it for
        // products; on any other platform neither runs and MyStore_IOS stays null.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // isbillingSupported is still false here unless billingSupportedEvent has already
                // fired, so the Android query usually starts from that event instead of the second
                // switch below.
                GoogleIAB.init(AndroidKey);
                GoogleIAB.enableLogging(false);
                GoogleIAB.setAutoVerifySignatures(true);
                break;

            case RuntimePlatform.IPhonePlayer:
                // An existing IOSManager object is reused, so entering the store scene again does
                // not add a second manager.
                GameObject StoreObj = GameObject.Find("IOSManager");
                if (!StoreObj)
                {
                    StoreObj = new GameObject("IOSManager");
                    StoreObj.AddComponent<IOSStoreManager>();
                    MyStore_IOS = StoreObj.GetComponent<IOSStoreManager>();
                }
                else
                {
                    MyStore_IOS = StoreObj.GetComponent<IOSStoreManager>();
                }
                break;
        }





        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // Same three-part check as billingSupportedEvent; whichever reaches it first with
                // billing supported runs the query and the other then sees HavequeryInventory set.
                if (ProductIDs.Count > 0 && !HavequeryInventory && isbillingSupported)
                    {
                    AndroidStoreInit(ProductIDs);
                }
                break;

            case RuntimePlatform.IPhonePlayer:
                // The iOS manager receives every product ID; prices come back through
                // ValidateFinish.
                MyStore_IOS._StoreInit(ProductIDs);
                break;
        }
    }
    #region Event from store
    #region OnEnable & OnDisable Event

    #region private Event
    #region For IOS
    /// <summary>
    /// Validates the OK.
    /// </summary>
    /// <param name="Results">Results.</param>
    void ValidateFinish(List<string> Results)
    {
        // The manager's ProductID and ProductPrice lists are read by the same index. Each returned
        // ID is searched linearly in StoreItems, break stops at the first match, and an ID with no
        // item just runs counter to Length. Replace strips ".00" anywhere, so "$ 2.00" shows as "$
        // 2".
        for (int cal = 0; cal < MyStore_IOS.ProductID.Count; cal++)
        {
            int counter = 0;
            while (counter < StoreItems.Length)
            {
                if (StoreItems[counter].ProductID == MyStore_IOS.ProductID[cal])
                {
                    string NowPrice = MyStore_IOS.ProductPrice[cal];
                    NowPrice = NowPrice.Replace(".00", string.Empty);

                    StoreItems[counter].Price.text = NowPrice;
                    break;
                }
                else
                {
                    counter++;
                }
            }
        }
    }

    /// <summary>
    /// The argument is ignored; the method only unlocks input and hides the waiting overlay. The
    /// Android handlers reuse it as their general failure path.
    /// </summary>
    void CancelBuy(string ProductID)
    {
        MyProcess = Process.Standby;
        WaitingBlock.SetActive(false);
    }
    #endregion



    /// <summary>
    /// Achieves the product.
    /// </summary>
    /// <param name="ProductID">Product identifier.</param>
    void AchieveProduct(string ProductID)
    {
        // Grants an item: plays the buy sound, calls BuyItem on the matching UI item, hides the
        // parent of its price label, then unlocks input and hides the overlay.
        UI_StoreItem m_item;
        m_item = GetItemObj(ProductID);

        SE_AudioPlayer.PlayOneShot(SE_Buy);
        m_item.BuyItem();
        m_item.Price.transform.parent.gameObject.SetActive(false);
            MyProcess = Process.Standby;
        WaitingBlock.SetActive(false);
    }
    #endregion

    void AndroidStoreInit(List<string> productIds)
    {
        // queryInventory takes an array, so the list is copied first. HavequeryInventory is set
        // before the call, so a failed query is not retried by the other trigger.
        string[] productIdArray = new string[productIds.Count];
        for (int cal = 0; cal < productIds.Count; cal++)
        {
            productIdArray[cal] = productIds[cal];
        }
        HavequeryInventory = true;
        Prime31.GoogleIAB.queryInventory(productIdArray);
    }
    #region For Android
    void billingSupportedEvent()
    {
        // Billing support can arrive after StoreInit has skipped the query, so the same check is
        // repeated here to start it.
        isbillingSupported = true;
        if (ProductIDs.Count > 0 && !HavequeryInventory && isbillingSupported)
        {
            AndroidStoreInit(ProductIDs);
        }
        Debug.Log("billingSupportedEvent");
    }

    void billingNotSupportedEvent(string error)
    {
        isbillingSupported = false;
        Debug.Log("billingNotSupportedEvent: " + error);
    }



    /// <summary>
    /// Validates the finish android.
    /// </summary>
    /// <param name="purchases">Purchases.</param>
    /// <param name="skus">Skus.</param>
    void ValidateFinish_Android(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // Saves the owned purchases for restore and for the response 7 case, then sets prices by
        // the same SKU-to-item matching as the iOS ValidateFinish.
        GooglePurchases = purchases;

        for (int cal = 0; cal < skus.Count; cal++)
        {
            int counter = 0;
            while (counter < StoreItems.Length)
            {
                if (StoreItems[counter].ProductID == skus[cal].productId)
                {
                    string NowPrice = skus[cal].price;
                    NowPrice = NowPrice.Replace(".00", string.Empty);

                    StoreItems[counter].Price.text = NowPrice;
                    break;
                }
                else
                {
                    counter++;
                }
            }
        }
    }

    /// <summary>
    /// Only logged: labels keep their LanguageSet text, and HavequeryInventory stays true, so the
    /// query is not repeated in this scene.
    /// </summary>
    void ValidateFailed_Android(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        UI_StoreItem m_item;
        m_item = GetItemObj(purchase.productId);

        // Consumable items are consumed first and granted later in consumePurchaseSucceededEvent;
        // other items are granted here if Purchased, while cancelled or refunded ones are
        // consumed.
        if (m_item.Consuming)
        {
            Prime31.GoogleIAB.consumeProduct(purchase.productId);
        }
        else
        {
            switch (purchase.purchaseState)
            {
                case GooglePurchase.GooglePurchaseState.Purchased:
                    AchieveProduct(purchase.productId);
                    break;

                case GooglePurchase.GooglePurchaseState.Cancelled:
                    //Cancel
                    Prime31.GoogleIAB.consumeProduct(purchase.productId);
                    break;

                case GooglePurchase.GooglePurchaseState.Refunded:
                    //Cancel
                    Prime31.GoogleIAB.consumeProduct(purchase.productId);
                    break;
            }
        }

        Debug.Log("purchaseSucceeded: " + purchase);
        // The overlay is hidden on every path here, but on the consume paths MyProcess stays
        // Purchase until the consume callback finishes the purchase.
        ProductingID = string.Empty;

        WaitingBlock.SetActive(false);
    }

    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailed: " + error + ", response: " + response);

        // On response 7, the failed product is looked up in the purchases from the last inventory
        // query. If it is Purchased it is granted; in another state it is consumed. If it is not
        // found, or for any other response, the purchase is cancelled.
        if (response == 7)
        {
            //It seems that you have customer's item.
            //Can't purchase twice.(Special on 大陸手機)
            bool hasThatItem = false;
            for (int cal = 0; cal < GooglePurchases.Count; cal++)
            {
                if (ProductingID == GooglePurchases[cal].productId)
                {
                    hasThatItem = true;
                    if (GooglePurchases[cal].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
                    {
                        AchieveProduct(ProductingID);
                    }
                    else
                    {
                        ProductingID = string.Empty;
                        Prime31.GoogleIAB.consumeProduct(GooglePurchases[cal].productId);
                    }
                    break;
                }
            }

            if (!hasThatItem)
            {
                ProductingID = string.Empty;
                CancelBuy(error);
            }
        }
        else
        {
            ProductingID = string.Empty;
            CancelBuy(error);
        }

        // Hides the overlay even when a consume is still pending; in that case input stays locked
        // until the consume callback.
        WaitingBlock.SetActive(false);
    }


    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        // A consumed Purchased item is granted, and during a restore the walk also continues.
        // Cancelled or refunded items move a restore on to the next purchase; outside a restore
        // they cancel the purchase.
        switch (purchase.purchaseState)
        {
            case GooglePurchase.GooglePurchaseState.Purchased:
                if (Restoring)
                {
                    AndroidRestore_AchieveProduct(purchase.productId);
                }
                else
                {
                    AchieveProduct(purchase.productId);
                }
                break;

            case GooglePurchase.GooglePurchaseState.Cancelled:
                //Cancel
                if(Restoring)
                {
                    AndroidUseRestore();
                }
                else
                {
                    CancelBuy(purchase.purchaseState.ToString());
                }
                break;

            case GooglePurchase.GooglePurchaseState.Refunded:
                //Cancel
                if (Restoring)
                {
                    AndroidUseRestore();
                }
                else
                {
                    CancelBuy(purchase.purchaseState.ToString());
                }
                break;
        }
        Debug.Log("consumePurchaseSucceeded: " + purchase);
        WaitingBlock.SetActive(false);
    }

    void consumePurchaseFailedEvent(string error)
    {
        // During a restore a failed consume skips that purchase and goes on to the next; otherwise
        // it ends the purchase through CancelBuy.
        if (Restoring)
        {
            AndroidUseRestore();
        }
        else
        {
            Debug.Log("consumePurchaseFailed: " + error);
            CancelBuy(error);
        }

        WaitingBlock.SetActive(false);
    }
    #endregion
    #endregion
    #endregion





    /// <summary>
    /// Fades the camera in from black over 0.3 seconds before enabling input.
    /// </summary>
    IEnumerator InScene()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        MyProcess = Process.Standby;
    }

    /// <summary>
    /// Linear search that returns the first item whose ProductID matches, or null when none does.
    /// </summary>
    UI_StoreItem GetItemObj(string ProductID)
    {
        UI_StoreItem m_item = null;
        foreach (UI_StoreItem item in StoreItems)
        {
            if (item.ProductID == ProductID)
            {
                m_item = item;
                break;
            }
        }
        return m_item;
    }

    /// <summary>
    /// Ons the buy event.
    /// </summary>
    /// <param name="Item">Item.</param>
    void OnBuyEvent(UI_StoreItem Item)
    {
        // The Standby guard blocks a second purchase while one is running. Coroutines started by
        // name can only be stopped by name, so the string form lets the 20-second overlay timer
        // restart here.
        if (MyProcess == Process.Standby)
        {
            WaitingBlock.SetActive(true);
            StopCoroutine("waitLimitSecond");
            StartCoroutine("waitLimitSecond");
            SE_AudioPlayer.PlayOneShot(SE_OK);




            // Both stores set MyProcess to Purchase before sending the request. On other platforms
            // the overlay shows, MyProcess stays Standby and only the timer hides the overlay.
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    MyProcess = Process.Purchase;
                    ProductingID = Item.ProductID;
                    Prime31.GoogleIAB.purchaseProduct(Item.ProductID);
                    break;

                case RuntimePlatform.IPhonePlayer:
                    MyProcess = Process.Purchase;
                    ProductingID = Item.ProductID;
                    MyStore_IOS._PaymentRequest(Item.ProductID);
                    break;
            }
        }
    }





    #region Button Event
    /// <summary>
    /// 點到後退按鈕
    /// </summary>
    public void OnBackBtn()
    {
        if (MyProcess == Process.Standby)
        {
            SE_AudioPlayer.PlayOneShot(SE_Back);
            StartCoroutine(ExitSceneToBack());
        }
    }

    /// <summary>
    /// 點到重新購買按鈕
    /// </summary>
    public void OnRestoreBtn()
    {
        // Android walks the cached purchases and iPhone asks its manager to restore. On any other
        // platform input is unlocked at once, while the overlay stays until waitLimitSecond hides
        // it.
        if (MyProcess == Process.Standby)
        {
            WaitingBlock.SetActive(true);
            StopCoroutine("waitLimitSecond");
            StartCoroutine("waitLimitSecond");

            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    WaitingBlock.SetActive(true);
                    SE_AudioPlayer.PlayOneShot(SE_OK);
                    MyProcess = Process.Purchase;
                    AndroidRestoreCheck();
                    break;
                case RuntimePlatform.IPhonePlayer:
                    WaitingBlock.SetActive(true);
                    SE_AudioPlayer.PlayOneShot(SE_OK);
                    MyProcess = Process.Purchase;
                    MyStore_IOS._Restore();
                    break;
                default:
                    WaitingBlock.SetActive(true);
                    SE_AudioPlayer.PlayOneShot(SE_OK);
                    MyProcess = Process.Standby;
                    break;
            }
        }
    }

    #region For Android Restore
    void AndroidRestoreCheck()
    {
        // If the inventory query returned purchases, the restore walk starts; otherwise the
        // restore finishes at once through RestoreOK.
        if (GooglePurchases != null && GooglePurchases.Count > 0)
        {
            Restoring = true;
            AndroidUseRestore();
        }
        else
        {
            Restoring = false;
            RestoreOK("Purchases:0");
        }
    }

    /// <summary>
    /// Takes one purchase from the front each call, so the list shrinks until it is empty and
    /// RestoreOK ends the walk. For example, with A (consumable) and B (non-consumable, Purchased),
    /// A is consumed and its callback grants it and calls back here. B is then granted and the next
    /// call finds the list empty. Because entries are removed, a later restore in this scene finds
    /// nothing to restore.
    /// </summary>
    void AndroidUseRestore()
    {
        if (GooglePurchases.Count > 0)
        {
            string Temp_ProductID = GooglePurchases[0].productId;
            GooglePurchase.GooglePurchaseState Temp_purchaseState = GooglePurchases[0].purchaseState;
            GooglePurchases.RemoveAt(0);
            UI_StoreItem m_item;
            m_item = GetItemObj(Temp_ProductID);

            if (m_item.Consuming)
            {
                Prime31.GoogleIAB.consumeProduct(Temp_ProductID);
            }
            else
            {
                switch (Temp_purchaseState)
                {
                    case GooglePurchase.GooglePurchaseState.Purchased:
                        AndroidRestore_AchieveProduct(Temp_ProductID);
                        break;

                    case GooglePurchase.GooglePurchaseState.Cancelled:
                        //Cancel
                        Prime31.GoogleIAB.consumeProduct(Temp_ProductID);
                        break;

                    case GooglePurchase.GooglePurchaseState.Refunded:
                        //Cancel
                        Prime31.GoogleIAB.consumeProduct(Temp_ProductID);
                        break;
                }
            }
        }
        else
        {
            Restoring = false;
            RestoreOK(string.Empty);
        }
    }

    /// <summary>
    /// AchieveProduct sets Standby, so on Android MyProcess is set back to Purchase to keep input
    /// locked while the walk continues to the next purchase.
    /// </summary>
    void AndroidRestore_AchieveProduct(string ProductID)
    {
        AchieveProduct(ProductID);
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                MyProcess = Process.Purchase;
                AndroidUseRestore();
                break;

            default:
                MyProcess = Process.Standby;
                break;
        }
    }
    #endregion

    /// <summary>
    /// Restore cancelled by the iOS manager: hide the overlay and accept input again.
    /// </summary>
    void RestoreCancel(string Message)
    {
        WaitingBlock.SetActive(false);
        MyProcess = Process.Standby;
    }

    /// <summary>
    /// Ends every restore path, the iOS completion as well as the Android walk; the message is not
    /// used.
    /// </summary>
    void RestoreOK(string Message)
    {
        WaitingBlock.SetActive(false);
        MyProcess = Process.Standby;
    }


    IEnumerator ExitSceneToBack()
    {
        // The wait state blocks back, buy and restore for the rest of the exit, because each needs
        // Standby.
        MyProcess = Process.wait;
        iTween.CameraFadeTo(1f, 0.2f);
        // Music fades to silence over the same 0.2 seconds as the camera fade.
        iTween.AudioTo(BG_AudioPlayer.gameObject, 0, 1f, 0.2f);
        yield return new WaitForSeconds(0.2f);
        // The GameData flag picks the scene to return to: the custom word scene if set, otherwise
        // the main menu.
        if (GameData.ifWordSceneToStore)
        {
            SceneManager.LoadScene("Scene_CustomWord");
        }
        else
        {
            SceneManager.LoadScene("Scene_Menu");
        }
    }

    IEnumerator waitLimitSecond()
    {
        // Only hides the overlay after 20 seconds and leaves MyProcess unchanged, so input unlocks
        // only when a store callback arrives.
        yield return new WaitForSeconds(20);
        WaitingBlock.SetActive(false);
        StopCoroutine("waitLimitSecond");
    }

    #endregion

}
