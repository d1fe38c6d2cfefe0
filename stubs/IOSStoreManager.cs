// Stand-in for the game's iOS App Store bridge: a store that answers unpaid (the asked products are valid with a price,
// every purchase comes back cancelled, a restore finds nothing). Answers come AnswerDelay seconds later, on a later frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IOSStoreManager : MonoBehaviour
{
    public delegate void FinishBuyEvent(string productId);
    public delegate void ValidateProductEvent(List<string> productIds);

    public static event FinishBuyEvent OnUseProduct;
    public static event ValidateProductEvent ValidateFinish;
    public static event FinishBuyEvent CancelBuy;
#pragma warning disable CS0067 // subscribed to by the screen, never raised: a restore that finds nothing completes
    public static event FinishBuyEvent OnCancelRestore;
#pragma warning restore CS0067
    public static event FinishBuyEvent OnCompleteRestore;

    public List<string> ProductID = new List<string>();
    public List<string> ProductPrice = new List<string>();
    const float AnswerDelay = 0.5f;

    /// <summary>
    /// FOR TESTS ONLY, and the only way a purchase can succeed: no setting, start or key leads here. Takes the place
    /// of the pending payments' answers and raises OnUseProduct now with the product id.
    /// </summary>
    public static void CompletePurchaseForTest(string productId)
    {
        foreach (IOSStoreManager m in Engine.FindAll<IOSStoreManager>()) m.StopCoroutine("Cancel");
        OnUseProduct?.Invoke(productId);
    }

    public void _StoreInit(List<string> productIds) { StartCoroutine(Validate(new List<string>(productIds))); }
    public void _PaymentRequest(string productId) { StartCoroutine("Cancel", productId); }
    public void _Restore() { StartCoroutine(Restore()); }

    IEnumerator Validate(List<string> productIds)
    {
        yield return new WaitForSeconds(AnswerDelay);
        ProductID.Clear();
        ProductPrice.Clear();
        foreach (string id in productIds) { ProductID.Add(id); ProductPrice.Add("NT$90"); }
        ValidateFinish?.Invoke(new List<string>(ProductID));
    }

    IEnumerator Cancel(string productId)
    {
        yield return new WaitForSeconds(AnswerDelay);
        CancelBuy?.Invoke(productId);
    }

    IEnumerator Restore()
    {
        yield return new WaitForSeconds(AnswerDelay);
        OnCompleteRestore?.Invoke("Purchases:0");
    }
}
