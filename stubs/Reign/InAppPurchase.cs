// Stand-in for the Reign in-app purchase (billing) API: no store here, so every purchase answers unpaid
// unless a test sets InAppPurchaseManager.TestPaid.
using UnityEngine;

namespace Reign
{
    public enum InAppPurchaseTypes { Consumable }

    public enum InAppPurchaseAPIs { GooglePlay }

    public delegate void InAppPurchaseCreatedCallback(bool succeeded);

    public delegate void InAppPurchaseRestoreCallback(string inAppID, bool succeeded);

    public delegate void InAppPurchaseBuyCallback(string inAppID, string receipt, string googleSign, bool succeeded);

    public class InAppPurchaseID
    {
        public string ID, CurrencySymbol;
        public decimal Price;
        public InAppPurchaseTypes Type;

        public InAppPurchaseID(string id, decimal price, string currencySymbol, InAppPurchaseTypes type)
        {
            ID = id;
            Price = price;
            CurrencySymbol = currencySymbol;
            Type = type;
        }
    }

    public class InAppPurchaseDesc
    {
        public bool Testing;
        public InAppPurchaseAPIs Android_InAppPurchaseAPI;
        public InAppPurchaseID[] Android_GooglePlay_InAppIDs;
        public string Android_GooglePlay_Base64Key;
    }

    public class InAppPurchaseAPI
    {
        readonly InAppPurchaseID[] ids;

        /// <summary>
        /// Only the Google Play IDs are kept from desc. This stub ignores Testing, the API choice
        /// and the Base64 key, which the real API uses to pick and set up the store.
        /// </summary>
        internal InAppPurchaseAPI(InAppPurchaseDesc desc) { ids = desc.Android_GooglePlay_InAppIDs; }

        // Nothing was bought before, so there is nothing to award.
        public void AwardInterruptedPurchases(InAppPurchaseRestoreCallback callback) { }

        public void Buy(int index, InAppPurchaseBuyCallback callback)
        {
            string id = ids[index].ID;
            bool paid = InAppPurchaseManager.TestPaid;
            EngineHost.Write("billing: buy " + id + (paid ? " paid" : " unpaid"));
            callback(id, string.Empty, string.Empty, paid);
        }

        public int GetAppIndexForAppID(string inAppID)
        {
            return System.Array.FindIndex(ids, i => i.ID == inAppID);
        }
    }

    public static class InAppPurchaseManager
    {
        // Set only by tests: makes Buy answer paid.
        public static bool TestPaid;

        public static InAppPurchaseAPI MainInAppAPI { get; private set; }

        public static void Init(InAppPurchaseDesc desc, InAppPurchaseCreatedCallback createdCallback)
        {
            MainInAppAPI = new InAppPurchaseAPI(desc);
            createdCallback(true);
        }
    }
}
