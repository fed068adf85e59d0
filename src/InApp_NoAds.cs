/*
 * Handles in-app purchases through the Prime31 Google Play billing plugin. Start initialises
 * billing and queries the inventory for a fixed list of product ids, and the button methods start
 * a purchase by position in that list. The plugin reports back through handlers hooked up in
 * OnEnable. A successful purchase is credited by product id, either by setting the no-ads
 * PlayerPrefs flag or by adding coins or diamonds through GameData. The product is then consumed
 * and PlayerPrefs saved, and after each currency grant the coin and diamond counters are redrawn
 * from PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using UnityEngine.UI;
public class InApp_NoAds : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it stays null until this component has started, and the last instance to
    /// start replaces any earlier one.
    /// </summary>
    public static InApp_NoAds instance;
    public GameObject noAdsButton;
    // the product sku's from the Google Play Developer Console
    private string[] skus;
    public Text CoinText,DiamondText;

    // Use this for initialization
    void Start()
    {
        instance = this;
        // Hides the no-ads button when an earlier purchase already stored the flag. The null check
        // lets this component run in scenes that have no such button.
        if (PlayerPrefs.GetInt("zombieshootnoads") == 1 && noAdsButton != null)
        {
            noAdsButton.SetActive(false);
        }
        // The public key for your Android app obtained from the Google Play Developer Console.
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        // initialize the IAB plugin
        GoogleIAB.init(key);
        // define the products that we are selling
        skus = new string[] { "com.outthinking.zombieshoot.noads",
			"com.outthinking.zombieshoot.200coins",
			"com.outthinking.zombieshoot.500coins",
			"com.outthinking.zombieshoot.800coins",
			"com.outthinking.zombieshoot.1200coins",
			"com.outthinking.zombieshoot.1800coins",
			"com.outthinking.zombieshoot.2800coins",
			"com.outthinking.zombieshoot.10diamonds",
			"com.outthinking.zombieshoot.25diamonds",
			"com.outthinking.zombieshoot.60diamonds",
			"com.outthinking.zombieshoot.150diamonds",
			"com.outthinking.zombieshoot.400diamonds",
			"com.outthinking.zombieshoot.1000diamonds"
		};

        // fetch the inventory and get prices
        GoogleIAB.queryInventory(skus);

    }
    public void NoAds()
    {
        AudioManager.Instance.PlayClick();
        // Requires Start to have run, because skus is created only there.
        GoogleIAB.purchaseProduct(skus[0]);
    }
    public void purchaseCoin200()
    {
        GoogleIAB.purchaseProduct(skus[1]);
    }
    public void purchaseCoin500()
    {
        GoogleIAB.purchaseProduct(skus[2]);
    }
    public void purchaseCoin800()
    {
        GoogleIAB.purchaseProduct(skus[3]);
    }
    public void purchaseCoin1200()
    {
        GoogleIAB.purchaseProduct(skus[4]);
    }
    public void purchaseCoin1800()
    {
        GoogleIAB.purchaseProduct(skus[5]);
    }
    public void purchaseCoin2800()
    {
        GoogleIAB.purchaseProduct(skus[6]);
    }
    public void purchaseDiamond10()
    {
        GoogleIAB.purchaseProduct(skus[7]);
    }
    public void purchaseDiamond25()
    {
        GoogleIAB.purchaseProduct(skus[8]);
    }
    public void purchaseDiamond60()
    {
        GoogleIAB.purchaseProduct(skus[9]);
    }
    public void purchaseDiamond150()
    {
        GoogleIAB.purchaseProduct(skus[10]);
    }
    public void purchaseDiamond400()
    {
        GoogleIAB.purchaseProduct(skus[11]);
    }
    public void purchaseDiamond1000()
    {
        GoogleIAB.purchaseProduct(skus[12]);
    }
    void OnEnable()
    {
        // Listen to all billing events
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
    }


    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }


    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // The skus parameter hides the skus field inside this method. The handler only logs the
        // plugin's results and changes no state.
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
    }


    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }


    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }
    void UpdateData()
    {
        // Reads the totals straight from the PlayerPrefs keys Coin and Cash rather than asking
        // GameData.
        CoinText.text = PlayerPrefs.GetInt("Coin").ToString();
        DiamondText.text = PlayerPrefs.GetInt("Cash").ToString();
    }
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        // The product id picks the reward. For example, the 500coins product adds 500 through
        // GameData.AddCoin and then refreshes the counters. An id that matches no case grants
        // nothing but still goes on to the consume and save below.
        switch (purchase.productId)
        {
            case "com.outthinking.zombieshoot.noads":
                PlayerPrefs.SetInt("zombieshootnoads", 1);
                noAdsButton.SetActive(false);
                break;
            case "com.outthinking.zombieshoot.200coins":
                GameData.AddCoin(200);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.500coins":
                GameData.AddCoin(500);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.800coins":
                GameData.AddCoin(800);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.1200coins":
                GameData.AddCoin(1200);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.1800coins":
                GameData.AddCoin(1800);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.2800coins":
                GameData.AddCoin(2800);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.10diamonds":
                GameData.AddCash(10);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.25diamonds":
                GameData.AddCash(25);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.60diamonds":
                GameData.AddCash(60);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.150diamonds":
                GameData.AddCash(150);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.400diamonds":
                GameData.AddCash(400);
                UpdateData();
                break;
            case "com.outthinking.zombieshoot.1000diamonds":
                GameData.AddCash(1000);
                UpdateData();
                break;
        }
        // Consuming lets the product be bought again. Save then writes the reward to disk right
        // away instead of waiting for a normal exit.
        GoogleIAB.consumeProduct(purchase.productId);
        PlayerPrefs.Save();
        Debug.Log("purchaseSucceededEvent: " + purchase);
    }


    void purchaseFailedEvent(string error, int response)
    {
        // A failure is only logged; no reward is granted and no state changes.
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
    }


    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
    }


    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
}
