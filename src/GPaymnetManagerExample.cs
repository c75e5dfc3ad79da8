/*
 * Static wrapper around the Android in-app purchase manager. init registers the jelly product IDs,
 * subscribes the purchase, consume and billing-setup handlers, and loads the store. Once billing
 * connects, product details are fetched; on success isInited becomes true and every owned purchase
 * is consumed. A successful purchase credits jelly by product ID and then consumes the product, so
 * each one can be bought again.
 */
using UnityEngine;

public class GPaymnetManagerExample : MonoBehaviour {

    /// <summary>
    /// Becomes true only in OnRetrieveProductsFinised after product details arrive, and nothing
    /// shown here sets it back.
    /// </summary>
    private static bool _isInited = false;

    public static void  init() {

        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("jelly_1000");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("jelly_3000");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("jelly_4900");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("jelly_9900");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("jelly_29900");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("jelly_49900");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("jelly_99900");

        // These handlers stay subscribed, and each init call adds another subscription.
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;

        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
		
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();
	}

    public static void purchase(string SKU)
    {
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(SKU);
    }

    public static void consume(string SKU)
    {
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(SKU);
    }

    public static bool isInited
    {
        get {
            return _isInited;
        }
    }

    static private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
    }

    static private void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
    }
    static void OnProductPurchased(BillingResult result) {
        // Each product ID credits a fixed jelly amount; for example, jelly_1000 adds 100 and
        // jelly_99900 adds 20000. An ID not listed credits nothing but still reaches the consume
        // call below.
        if (result.isSuccess)
        {
            if (result.purchase.SKU == "jelly_1000")
            {
                SingleToneBase<GameManager>.Instance.player_ST.Jelly += 100;
            }
            if (result.purchase.SKU == "jelly_3000")
            {
                SingleToneBase<GameManager>.Instance.player_ST.Jelly += 350;
            }
            if (result.purchase.SKU == "jelly_4900")
            {
                SingleToneBase<GameManager>.Instance.player_ST.Jelly += 600;
            }
            if (result.purchase.SKU == "jelly_9900")
            {
                SingleToneBase<GameManager>.Instance.player_ST.Jelly += 1400;
            }
            if (result.purchase.SKU == "jelly_29900")
            {
                SingleToneBase<GameManager>.Instance.player_ST.Jelly += 4800;
            }
            if (result.purchase.SKU == "jelly_49900")
            {
                SingleToneBase<GameManager>.Instance.player_ST.Jelly += 9000;
            }
            if (result.purchase.SKU == "jelly_99900")
            {
                SingleToneBase<GameManager>.Instance.player_ST.Jelly += 20000;
            }
            SingleToneBase<InApp>.Instance.ConsumeProduct(result.purchase.SKU);
        }
        else
        {
            // The dialog body is the text of isSuccess, which is False on this branch.
            AndroidMessage.Create("Product Purchase Failed", result.isSuccess.ToString());
        }
    }

    static void OnProductConsumed(BillingResult result) {
        if (result.isSuccess)
        {


        }
        else
        {
            AndroidMessage.Create("Product Cousume Failed", result.response.ToString() + " " + result.message);

        }
    }
    static void OnBillingConnected(BillingResult result) {
        // The setup handler removes itself so it runs once, and it subscribes to the
        // product-details result only when setup succeeded.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        if (result.isSuccess) {

            SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails();
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
        }
    }

    static void OnRetrieveProductsFinised(BillingResult result) {
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

        if (result.isSuccess) {
            _isInited = true;
            // Purchases still owned at startup are consumed through InApp, and this loop credits
            // no jelly itself.
            foreach (GooglePurchaseTemplate tpl in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.purchases) {
                SingleToneBase<InApp>.Instance.ConsumeProduct(tpl.SKU);
            }
            
        } else {
        }

        Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
    }



}
