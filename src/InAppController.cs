/*
 * Sets up in-app gem purchases once per run and handles purchase results. Start passes five
 * consumable product IDs with their dollar prices to the Reign purchase manager. Buy sends a
 * request, and the static buyCallback reacts to it. A non-empty receipt counts as success: it
 * shows a message, tells scriptShopGem which item was bought, and sets GameManager's RemoveAds to
 * 1. The static created flag stops setup from running again once the manager has reported success.
 */
using UnityEngine;
public class InAppController : MonoBehaviour {
	
	public static WindowsShopGem scriptShopGem;
    public const string item_20gem = "com.braleto.ninja.alliance.20gem";
    public const string item_55gem = "com.braleto.ninja.alliance.55gem";
    public const string item_125gem = "com.braleto.ninja.alliance.125gem";
    public const string item_300gem = "com.braleto.ninja.alliance.300gem";
    public const string item_500gem = "com.braleto.ninja.alliance.500gem";
    void Awake() {
        // if we don't have an [_instance] set yet
		if (singleton)
		{
			Destroy(gameObject);
			return;
		}
		singleton = this;
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(gameObject);
		
    }
	
	/// <summary>
	/// Static, so it survives across instances; it is set only when the init callback reports
	/// success.
	/// </summary>
	static bool created= false;
	private InAppController singleton;
	
    // Use this for initialization
    void Start () 
    {
        // Skips re-initialising once a previous setup succeeded.
        if (created == true)
        {
            return;
        }

        // All five items are consumable, so each can be bought again.
        Reign.InAppPurchaseID[] inAppPurchaseIDs = new Reign.InAppPurchaseID[]
        {
            new Reign.InAppPurchaseID(item_20gem, 1.99M, "$", Reign.InAppPurchaseTypes.Consumable), 
            new Reign.InAppPurchaseID(item_55gem, 3.99M, "$", Reign.InAppPurchaseTypes.Consumable), 
            new Reign.InAppPurchaseID(item_125gem, 9.99M, "$", Reign.InAppPurchaseTypes.Consumable),
            new Reign.InAppPurchaseID(item_300gem, 19.99M, "$", Reign.InAppPurchaseTypes.Consumable),
            new Reign.InAppPurchaseID(item_500gem, 29.99M, "$", Reign.InAppPurchaseTypes.Consumable)
        };

        Reign.InAppPurchaseDesc inAppPurchaseDesc = new Reign.InAppPurchaseDesc();
        inAppPurchaseDesc.Testing = false;
        inAppPurchaseDesc.ClearNativeCache = false;

        inAppPurchaseDesc.Android_InAppPurchaseAPI = Reign.InAppPurchaseAPIs.Google_Play;
        inAppPurchaseDesc.Android_GooglePlay_InAppIDs = inAppPurchaseIDs;
        inAppPurchaseDesc.Android_GooglePlay_Base64Key = "YOUR_GOOGLE_PLAY_BASE64_KEY";

        // Init finishes asynchronously; created stays false until createdCallback receives true.
        Reign.InAppPurchaseManager.Init(inAppPurchaseDesc, createdCallback);
    }

    private void createdCallback(bool succeeded)
    {
        if (succeeded)
        {
            InAppController.created = true;
        }
    }

    #region Buy
    /// <summary>
    /// Returns at once; the outcome arrives later in buyCallback.
    /// </summary>
    public static void Buy(string inAppID)
	{
        Reign.InAppPurchaseManager.MainInAppAPI.Buy(inAppID, buyCallback);
    }
	public static void buyCallback(string inAppID, string receipt, bool succeeded)
	{
        int appIndex = Reign.InAppPurchaseManager.MainInAppAPI.GetAppIndexForAppID(inAppID);

        // An unknown ID (index -1) shows a failure message. A known ID with an empty receipt shows
        // nothing at all.
        if (appIndex != -1)
        {
            if (!string.IsNullOrEmpty(receipt))
            {
                Reign.MessageBoxManager.Show("Message", "Buy Success!");

                // scriptShopGem is static and must be assigned before a purchase completes.
                scriptShopGem.BuySuccess(inAppID);
                // Any successful gem purchase also sets RemoveAds.
                GameManager.instance().RemoveAds = 1;
            }
        }
        else
        {
            Reign.MessageBoxManager.Show("Message", "Failed: " + inAppID);
        }
    }
    #endregion
}
