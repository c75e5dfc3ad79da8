/*
 * Start initializes the payment helper; purchase and consume show an error message instead of
 * acting until it reports initialized, and consuming also requires the product already owned.
 */
using UnityEngine;

public class InApp : SingleToneBase<InApp> {

	// Use this for initialization
	void Start () {
		GPaymnetManagerExample.init();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SuccsesPurchase (string sku) {
		if(GPaymnetManagerExample.isInited) {
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(sku);
		} else {
			AndroidMessage.Create("Error", "PaymnetManagerExample not yet inited");
		}
	}
	
	
	public void ConsumeProduct (string sku) {
		if(!GPaymnetManagerExample.isInited) {
			AndroidMessage.Create("Error", "PaymnetManagerExample not yet inited");
			return;
		}
		
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(sku)) {
			GPaymnetManagerExample.consume(sku);
		} else {
			AndroidMessage.Create("Error", "You do not own product to consume it");
		}
	}
}
