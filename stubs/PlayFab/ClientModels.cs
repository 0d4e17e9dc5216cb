// Stand-in for the PlayFab client SDK's request and result models; not the real service, the game's server runs in-process (PlayFabServer).
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class LoginWithAndroidDeviceIDRequest { public string AndroidDeviceId; public bool? CreateAccount; }
    public class LoginResult { public string PlayFabId; }

    public class GetTitleDataRequest { }
    public class GetTitleDataResult { public Dictionary<string, string> Data; }

    public class GetCatalogItemsRequest { }
    public class GetCatalogItemsResult { public List<CatalogItem> Catalog; }

    /// <summary>A catalog item: its own prices and, for a bundle, the currencies it grants.</summary>
    public class CatalogItem
    {
        public string ItemId;
        public Dictionary<string, uint> VirtualCurrencyPrices;
        public CatalogItemBundleInfo Bundle;
    }

    public class CatalogItemBundleInfo { public Dictionary<string, uint> BundledVirtualCurrencies; }

    public class GetStoreItemsRequest { public string CatalogVersion; public string StoreId; }
    public class GetStoreItemsResult { public string StoreId; public List<StoreItem> Store; }

    /// <summary>An item of a store with the store's prices (which override the catalog's).</summary>
    public class StoreItem
    {
        public string ItemId;
        public Dictionary<string, uint> VirtualCurrencyPrices;
        public Dictionary<string, uint> RealCurrencyPrices;
    }

    public class GetUserInventoryRequest { }
    public class GetUserInventoryResult
    {
        public List<ItemInstance> Inventory;
        public Dictionary<string, int> VirtualCurrency;
        public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes;
    }

    public class ItemInstance { public string ItemId; }

    /// <summary>Recharge state of a currency: its cap and the seconds until the next unit.</summary>
    public class VirtualCurrencyRechargeTime { public int RechargeMax; public int SecondsToRecharge; }

    public class PurchaseItemRequest { public string ItemId; public string VirtualCurrency; public int Price; public string StoreId; }
    public class PurchaseItemResult { public List<ItemInstance> Items; }

    public class ExecuteCloudScriptRequest { public string FunctionName; public object FunctionParameter; }

    /// <summary>FunctionResult.ToString() is the JSON the function returned.</summary>
    public class ExecuteCloudScriptResult
    {
        public object FunctionResult;
        public List<LogStatement> Logs;
        public ScriptExecutionError Error;
    }

    public class LogStatement { public object Message; }
    public class ScriptExecutionError { public string Message; public string StackTrace; }

    public class WriteClientPlayerEventRequest { public string EventName; public Dictionary<string, object> Body; public DateTime? Timestamp; }
    public class WriteEventResponse { }
}
