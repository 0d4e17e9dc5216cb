/*
 * Signs the device into PlayFab, then fetches title data, catalog and store prices, reads the
 * player's virtual currency balances and recharge timers, and runs server-side CloudScript
 * functions for token sales, buyouts, free agent second tries and match settlement, along with
 * item purchases for gold, ticket and free agent packs. All state is static. Callbacks passed to
 * SignIn, the Get*Data methods and the gold pack openers are stored in fields and fired later from
 * asynchronous result handlers, so a newer registration replaces the older one. Prices cached by
 * GetStoreItems feed RequestItemFromStore, so a store must be loaded before buying from it with a
 * cached price. Most purchase and CloudScript success paths call GetInventory, which pushes fresh
 * balances through whatever callbacks are registered. When isDebuggingOffline is set, many methods
 * compute a local answer and return without contacting the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

using UnityEngine.SocialPlatforms;

using AS;

namespace AS
{
    //A class that provides helper methods for interacting with PlayFab Services
    public class PlayFabController {
    
        /// <summary>
        /// Set true by OnLoginSuccess and false by OnLoginFailure. It stays false until a login
        /// result arrives, and it is exposed read-only through IsAuthenticated.
        /// </summary>
        static bool isAuthenticated = false;

        /// <summary>
        /// These hold the callbacks of the most recent SignIn call. A second SignIn issued before
        /// the first one answers overwrites them, so both login results fire the newer pair.
        /// </summary>
        protected static Action onCompleteAction;
        protected static Action<string> onFailAction;
        /// <summary>
        /// Incremented on every SignIn call and used only in the log line. It is never reset, so it
        /// counts attempts for the whole session.
        /// </summary>
        protected static int signInAttempts = 0;

        /// <summary>
        /// Recomputed by NextCurrencyFree on every inventory result. DateTime.MaxValue means no
        /// refill is pending, either because the currency is full or because it has no recharge
        /// entry.
        /// </summary>
        private static DateTime nextFreeGoldPack;
        private static DateTime nextPremiumGoldPack;
        private static DateTime nextFreeTicket;
        private static DateTime nextAdGoldPack;

        private static List<CatalogItem> catalog;
        /// <summary>
        /// Keyed by store ID. It is created lazily in ReturnStoreData and read by
        /// GetStoreItemPrice. A store that has not been fetched yet makes GetStoreItemPrice return
        /// -1.
        /// </summary>
        private static Dictionary<string, StorePackData> storeData;
        /// <summary>
        /// Replaced wholesale by each GetTitleData result rather than merged.
        /// </summary>
        private static Dictionary<string, string> titleData;
        /// <summary>
        /// These three inventory callbacks are never cleared after they fire. Every later
        /// GetInventory, including the ones triggered by purchases and CloudScript calls, invokes
        /// them again with fresh values.
        /// </summary>
        private static Action<TicketData> onGetTicketData;
        private static Action<int, int, int> onGetCurrencyData;
        private static Action<GoldData> onGetGoldData;
        /// <summary>
        /// Shared by the three gold pack openers. Only the most recently opened pack's callback
        /// survives until OnPurchaseGoldPack runs.
        /// </summary>
        private static Action OnSuccessPurchaseGoldPack;

        /// <summary>
        /// Sent as CatalogVersion on store requests.
        /// </summary>
        public const string catalogID = "Catalog1";

        //virtual currency codes
        public const string TicketsCode = "TK";
        /// <summary>
        /// Each code is looked up in the inventory result's VirtualCurrency and
        /// VirtualCurrencyRechargeTimes dictionaries. A code the server does not return reads as a
        /// balance of 0.
        /// </summary>
        public const string GoldCode = "GL";
        public const string FreePackCode = "FP";
        public const string PremiumPackCode = "PG";
        public const string AdGoldPackCode = "AG";

        //bundle catalog ID's
        public const string bundleGoldPackFree = "freeGoldPackBundle";
        /// <summary>
        /// Item IDs passed to PurchaseItem. Each gold bundle is paid in its own pack currency (FP,
        /// PG or AG), while the cheap and premium ticket bundles are paid in gold.
        /// </summary>
        public const string bundleGoldPackPremium = "premiumPackBundle";
        public const string bundleGoldPackAds = "adGoldPackBundle";

        public const string bundleTicketPackCheap = "ticketBundleCheap";
        public const string bundleTicketPackPremium = "ticketBundlePremium";
        public const string bundleTicketPackAds = "ticketBundleAds";

        public const string freeAgentPackBronze = "freeAgentPackBronze";
        public const string freeAgentPackSilver = "freeAgentPackSilver";
        public const string freeAgentPackGold = "freeAgentPackGold";
        public const string freeAgentPackDorvonia = "freeAgentPackDorvonia";
        public const string freeAgentPackLegendary = "freeAgentPackLegendary";

        //store ID's
        public const string storeIDGold = "StoreGold";
        /// <summary>
        /// Select which storeData entry supplies prices and which server store is queried.
        /// </summary>
        public const string storeIDTickets = "StoreTickets";
        public const string storeIDFreeAgentPacks = "StoreFreeAgentPacks";

        //titledata key
        public const string playerTokenDataKey = "playerTokenData";
        /// <summary>
        /// playerTokenDataKey names the title data entry that holds a JSON object. The second key
        /// is the field inside that object read by GetTitleData.
        /// </summary>
        public const string playerTokenPercentageExistingTokens = "PercentOfGettingExistingTokens";

        /// <summary>
        /// Keeps the 0.70 default until a GetTitleData result overwrites it.
        /// </summary>
        public static float percentageChanceOfGettingExistingToken = .70f;

        /// <summary>
        /// When true, the server-backed methods short-circuit with local values. GetInventory also
        /// returns early, so no inventory callbacks fire in this mode.
        /// </summary>
        public static bool isDebuggingOffline = false;
        
        public static bool IsAuthenticated {
            get { return isAuthenticated; }
        }

        /// <summary>
        /// Marks the session authenticated before running the caller's callback. This lets the
        /// callback rely on IsAuthenticated, and it logs the IDs only when a result object is
        /// present.
        /// </summary>
        private static void OnLoginSuccess(LoginResult result)
        {
            isAuthenticated = true;
            if (result != null)
            {
                Debug.LogWarning("Logged in as PlayFabID: " + result.PlayFabId);

                Debug.LogWarning("PlayerID set to " + Social.localUser.id);
            }
            if (onCompleteAction != null) {
                onCompleteAction();
            }
        }

        /// <summary>
        /// The caller receives a three-line message: HTTP code and error enum on the first line,
        /// the message on the second and the details on the third.
        /// </summary>
        private static void OnLoginFailure(PlayFabError error)
        {
            isAuthenticated = false;

            Debug.LogError("PLAYFAB: error " + error.HttpCode + " : " + error.Error.ToString() + " : " + error.ErrorMessage + " : " + error.ErrorDetails);

            if (onFailAction != null) {
                onFailAction("Error " + error.HttpCode + ": " + error.Error.ToString() + "\n" + error.ErrorMessage + "\n" + error.ErrorDetails);
            }
        }

        /// <summary>
        /// Stores the callbacks first so that whichever login handler answers can find them. The
        /// login itself is asynchronous, so this method returns before either callback runs.
        /// </summary>
        public static void SignIn(Action onCompleteAction, Action<string> onFailAction)
        {
            // The title must be set before any PlayFabClientAPI call is made.
            PlayFabSettings.TitleId = "YOUR_TITLE_ID";

            PlayFabController.onCompleteAction = onCompleteAction;
            PlayFabController.onFailAction = onFailAction;

            signInAttempts++;

            Debug.Log("Attempt PlayFab signin, attempt " + signInAttempts);

            // With CreateAccount true, the first login from a device creates an account and later
            // logins with the same device identifier reach that same account.
            var request = new LoginWithAndroidDeviceIDRequest
            {
                AndroidDeviceId = PlayFabSettings.DeviceUniqueIdentifier,
                CreateAccount = true
            };
            PlayFabClientAPI.LoginWithAndroidDeviceID(request, OnLoginSuccess, OnLoginFailure);
        }

        private static void LoadedAndReady() {
            Debug.Log("LoadedAndReady");
        }

        /// <summary>
        /// The title data must contain playerTokenDataKey. The dictionary indexer throws when the
        /// key is absent, and the percentage then keeps its previous value. On API failure,
        /// OnApiCallError shows a dialog instead.
        /// </summary>
        internal static void GetTitleData() {
            Debug.Log("Downloading Title Data");
            var request = new GetTitleDataRequest();
            PlayFabClientAPI.GetTitleData(request, result => {
                Debug.Log("Downloaded Title Data");
                titleData = result.Data;
                var playerTokenData = titleData[playerTokenDataKey];

                SimpleJSON.JSONNode playerDataJson = SimpleJSON.JSON.Parse(playerTokenData);
                // For example, the title data value {"PercentOfGettingExistingTokens":0.55} sets
                // the field to 0.55.
                percentageChanceOfGettingExistingToken = playerDataJson[playerTokenPercentageExistingTokens].AsFloat;
                Debug.Log("% of getting existing players in pack: " + percentageChanceOfGettingExistingToken);

            }, OnApiCallError);
        }

        /// <summary>
        /// The request is sent only while the client is logged in. If it is not, or if the result
        /// carries no catalog, OnComplete is never called, so callers must not wait on it
        /// unconditionally.
        /// </summary>
        public static void GetCatalog(Action<List<CatalogItem>> OnComplete) {

            GetCatalogItemsRequest request = new GetCatalogItemsRequest();
            if (PlayFabClientAPI.IsClientLoggedIn()) {
                PlayFabClientAPI.GetCatalogItems(request, result => {

                    if (result.Catalog != null) {
                        catalog = result.Catalog;

                        if (OnComplete != null)
                            OnComplete(result.Catalog);
                    }
                }, OnApiCallError);
            }


        }
        
        //store id, data
        //
        public static void GetStoreItems(string storeID, Action<StorePackData> onGetStorePackData) {
            GetStoreItemsRequest request = new GetStoreItemsRequest()
            {
                CatalogVersion = catalogID,
                StoreId = storeID
            };

         

            // As with GetCatalog, nothing is sent when the client is not logged in, and the
            // callback then never runs.
            if (PlayFabClientAPI.IsClientLoggedIn()) {
                PlayFabClientAPI.GetStoreItems(request, result => {
                    ReturnStoreData(result, onGetStorePackData);
                }, OnApiCallError);
            }



        }

        /// <summary>
        /// Rebuilds the cache entry for one store from scratch, so items removed on the server
        /// disappear from the cache. A result without a Store leaves the old entry and skips the
        /// callback.
        /// </summary>
        private static void ReturnStoreData(GetStoreItemsResult result, Action<StorePackData> onGetStorePackData) {

            if (result.Store != null) {

                if (storeData == null) {
                    storeData = new Dictionary<string, StorePackData>();
                }

                if (storeData.ContainsKey(result.StoreId)) {
                    storeData.Remove(result.StoreId);
                                    	
                }

                storeData[result.StoreId] = new StorePackData();
                storeData[result.StoreId].id = result.StoreId;

                Debug.Log("STORE: " + result.StoreId);

                foreach (var item in result.Store) {
                    var newStoreitem = new StoreItemData();
                    newStoreitem.id = item.ItemId;

                    // The price dictionaries are stored as the result's own objects, keyed by
                    // currency code.
                    newStoreitem.realPrices = item.RealCurrencyPrices;
                    newStoreitem.virtualPrices = item.VirtualCurrencyPrices;


                    // Shows the gold price only for items that list one. Other items log just
                    // their ID.
                    Debug.Log(" " + item.ItemId + " " + (newStoreitem.virtualPrices.ContainsKey(GoldCode) ? newStoreitem.virtualPrices[GoldCode] + GoldCode : string.Empty));
                        

                    // Items keep the server's order within the store.
                    storeData[result.StoreId].data.Add(newStoreitem);
                }

                // The callback receives the cached object itself, so it sees the same instance
                // that GetStoreItemPrice reads.
                if (onGetStorePackData != null) {
                    onGetStorePackData(storeData[result.StoreId]);
                }
            }
        }

        /// <summary>
        /// A fire-and-forget refresh. All reporting happens in OnGetInventoryCallback through the
        /// registered callbacks, so a caller learns nothing unless one of those callbacks was set
        /// earlier.
        /// </summary>
        public static void GetInventory()
        {
            if(isDebuggingOffline)
                return;
            GetUserInventoryRequest request = new GetUserInventoryRequest();



            PlayFabClientAPI.GetUserInventory(request, OnGetInventoryCallback, OnApiCallError);

        }

        /// <summary>
        /// Replaces any earlier ticket callback and then triggers a full inventory fetch. The
        /// currency and gold callbacks registered earlier fire as well.
        /// </summary>
        public static void GetTicketData(Action<TicketData> onGetTicketData) {
            PlayFabController.onGetTicketData = onGetTicketData;
            GetInventory();
        }

        /// <summary>
        /// The callback's arguments arrive in the order free pack balance, gold, tickets.
        /// </summary>
        public static void GetCurrencyData(Action<int, int, int> onGetCurrencyData) {
            PlayFabController.onGetCurrencyData = onGetCurrencyData;
            GetInventory();
        }

        internal static void GetGoldData(Action<GoldData> onGetGoldData) {
            Debug.Log("GetGoldData...");
            PlayFabController.onGetGoldData = onGetGoldData;
            GetInventory();
        }

        //Retrieve data from the user's inventory
        //
        private static void OnGetInventoryCallback(GetUserInventoryResult result)
        {
            // Handles every inventory result. It reads five balances, reports currencies, computes
            // the pack refill times before building GoldData so the gold callback sees current
            // values, and then reports tickets.
            Debug.Log(string.Format("Inventory retrieved. You have {0} items.", result.Inventory.Count));

            int ticketsBalance;
            // TryGetValue leaves the out variable at 0 when the currency is missing, so absent
            // currencies count as empty rather than failing.
            result.VirtualCurrency.TryGetValue(TicketsCode, out ticketsBalance);
            
            int goldBalance;
            result.VirtualCurrency.TryGetValue(GoldCode, out goldBalance);

            int freeGoldPackBalance;
            result.VirtualCurrency.TryGetValue(FreePackCode, out freeGoldPackBalance);

            int premiumPackBalance;
            result.VirtualCurrency.TryGetValue(PremiumPackCode, out premiumPackBalance);

            int adGoldPackBalance;
            result.VirtualCurrency.TryGetValue(AdGoldPackCode, out adGoldPackBalance);

            Debug.Log(string.Format("You have | {0} Tickets | {1} Gold | {2} FreePacks | {3} PremiumPack | {4} adGoldPackBalance", ticketsBalance, goldBalance, freeGoldPackBalance, premiumPackBalance, adGoldPackBalance));


            if(onGetCurrencyData != null) {
                onGetCurrencyData(freeGoldPackBalance, goldBalance, ticketsBalance);
            }
        
            // The refill times must be computed before the gold callback, because GoldData copies
            // these fields.
            nextAdGoldPack = NextCurrencyFree(AdGoldPackCode, adGoldPackBalance, result);

            nextFreeGoldPack = NextCurrencyFree(FreePackCode, freeGoldPackBalance, result);
            nextPremiumGoldPack = NextCurrencyFree(PremiumPackCode, premiumPackBalance, result);

            if(onGetGoldData != null) {
                onGetGoldData(new GoldData() {
                    goldAmount = goldBalance,
                    timeNextFreeGold = nextFreeGoldPack,
                    timeNextPremiumGold = nextPremiumGoldPack, 
                    timeNextAdGoldPack = nextAdGoldPack
                });

            }

            nextFreeTicket = NextCurrencyFree(TicketsCode, ticketsBalance, result);
            
            VirtualCurrencyRechargeTime ticketRecharge;
            // If TK has no recharge entry, ticketRecharge keeps its default value. The ticket
            // callback reads RechargeMax from it, so the tickets currency is expected to have a
            // recharge setting whenever that callback is registered.
            result.VirtualCurrencyRechargeTimes.TryGetValue(TicketsCode, out ticketRecharge);

            if (onGetTicketData != null) {
                onGetTicketData(new TicketData() {
                    ticketsMax = ticketRecharge.RechargeMax,
                    timeNextFreeTicket = nextFreeTicket,
                    ticketsLeft = ticketsBalance
                });
            }


        }

        /// <summary>
        /// Returns local now plus SecondsToRecharge while the balance is below RechargeMax. For
        /// example, a balance of 3, a max of 5 and 600 seconds give a time ten minutes from now,
        /// while a balance of 5 of 5, or a missing recharge entry, gives DateTime.MaxValue.
        /// </summary>
        private static DateTime NextCurrencyFree(string currencyCode, int balance, GetUserInventoryResult result) {
            DateTime nextFree = DateTime.MaxValue;

            VirtualCurrencyRechargeTime recharge;
            if (result.VirtualCurrencyRechargeTimes.TryGetValue(currencyCode, out recharge))
            {
                if (balance < recharge.RechargeMax)
                {
                    nextFree = System.DateTime.Now.AddSeconds(recharge.SecondsToRecharge);

                    Debug.Log("Next " + currencyCode + " in: " + recharge.SecondsToRecharge.ToString("n0") + " seconds");
                }
                else
                {
                    Debug.Log(string.Empty + currencyCode + " FULL: " + balance + "/" + recharge.RechargeMax);
                }
            }

            return nextFree;
        }

        /// <summary>
        /// Opens the server loading popup. The methods below that call this never close it
        /// themselves.
        /// </summary>
        public static void StartLoadingScreen() {
            MenuSystemController.Instance.ShowLoadingServer("CONNECTING TO SERVER...");
        }

        /// <summary>
        /// Closes the popup only when it is the current menu, so calling this when another menu is
        /// on top does nothing. Every caller of StartLoadingScreen needs a matching call here once
        /// its callback arrives, and the menu revealed underneath gets focus back.
        /// </summary>
        public static void CloseLoadingScreen() {
            if (MenuSystemController.Instance.menuSystem.currentMenu.GetType() == typeof(Menu_LoadingServer)) {
                MenuSystemController.Instance.menuSystem.ClosePopupMenu(false, false, false);
                if (MenuSystemController.Instance.menuSystem.currentMenu)
                    MenuSystemController.Instance.menuSystem.currentMenu.Focus();
            }
        }

        /// <summary>
        /// The offline estimate is ovr × 7 × tokens; for example, ovr 80 and 3 tokens give 1680.
        /// Online, the server computes the price. If the CloudScript reports an error, it is only
        /// logged and onComplete is never called.
        /// </summary>
        internal static void CalculateSellPrice(DCricketer cricketer, int tokens, Action<int> onComplete) {
            Debug.Log("CheckTokenSellPrice...");
            StartLoadingScreen();

            if (isDebuggingOffline) {
                onComplete(cricketer.GetOvr() * 7 * tokens);
                return;
            }

            var request = new ExecuteCloudScriptRequest {
                FunctionName = "CheckTokenSellPrice",     // The name of the PlayFab CloudScript action to invoke
                FunctionParameter = new { ovr = cricketer.GetOvr(), tokens = tokens }
            };
            
                // result.Error holds a script-level failure inside a call that otherwise
                // succeeded. Transport and API failures go to OnApiCallError instead.
                PlayFabClientAPI.ExecuteCloudScript(request, result => {
                    if (result.Error != null) {
                        Debug.LogError(string.Format("{0} -- {1} \n {2}", result.Error, result.Error.Message, result.Error.StackTrace));
                        return;
                    }

                    // The function's JSON return value is expected to be a bare number.
                    var sellPrice = PlayFab.Json.JsonWrapper.DeserializeObject<int>(result.FunctionResult.ToString());

                    if (onComplete != null) {
                        onComplete(sellPrice);
                    }



                }, OnApiCallError);
        }

        /// <summary>
        /// Offline it always reports success without changing any data. Online, the server decides
        /// whether the tokens were sold and returns a JSON boolean.
        /// </summary>
        internal static void SellPlayer(DCricketer cricketer, int tokens, Action<bool> onComplete) {
            Debug.Log("SellPlayerTokens...");
            StartLoadingScreen();

            if (isDebuggingOffline) {
                onComplete(true);
                return;
            }


            var request = new ExecuteCloudScriptRequest {
                FunctionName = "SellPlayerTokens",     // The name of the PlayFab CloudScript action to invoke
                FunctionParameter = new { ovr = cricketer.GetOvr(), tokens = tokens }
            };

            PlayFabClientAPI.ExecuteCloudScript(request, result => {
                if (result.Error != null) {
                    Debug.LogError(string.Format("{0} -- {1} \n {2}", result.Error, result.Error.Message, result.Error.StackTrace));
                    return;
                }

                // The analytics event is written after the script returns without error but before
                // its result is read, so it records the cricketer index and token count even when
                // the sale comes back false.
                var clientwrite = new WriteClientPlayerEventRequest {

                    EventName = "player_sell_token",
                    Body = new Dictionary<string, object>() { { "cricketer", cricketer.index }, { "tokens", tokens } },
                    Timestamp = DateTime.UtcNow
                };

                PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

                var sold = PlayFab.Json.JsonWrapper.DeserializeObject<bool>(result.FunctionResult.ToString());

                if (onComplete != null) {
                    onComplete(sold);
                }



            }, OnApiCallError);
        }

        /// <summary>
        /// The offline cost is ovr × 15 × tokens; for example, ovr 80 and 2 tokens give 2400.
        /// Online, the script's JSON must match BuyoutCost's cost field.
        /// </summary>
        public static void CheckBuyoutCost(DCricketer cricketer, int tokensRequired, Action<int> onComplete) {
            Debug.Log("CheckBuyoutCost...");
            StartLoadingScreen();

            if (isDebuggingOffline) {
                onComplete(cricketer.GetOvr() * 15 * tokensRequired);
                return;
            }


            var request = new ExecuteCloudScriptRequest {
                FunctionName = "CheckBuyoutCost",     // The name of the PlayFab CloudScript action to invoke
                FunctionParameter = new { ovr = cricketer.GetOvr(), tokens = tokensRequired }
            };

            PlayFabClientAPI.ExecuteCloudScript(request, result => {
                if (result.Error != null) {
                    Debug.LogError(string.Format("{0} -- {1} \n {2}", result.Error, result.Error.Message, result.Error.StackTrace));
                    return;
                }

                var buyoutCost = PlayFab.Json.JsonWrapper.DeserializeObject<BuyoutCost>(result.FunctionResult.ToString());

                // If the result does not deserialize into a BuyoutCost, the caller receives 9999.
                int cost = 9999;

                if (buyoutCost != null) {
                    cost = buyoutCost.cost;
                    Debug.Log(string.Format("BUYOUT COST?", buyoutCost.cost));
 
                    // Refreshes balances so the registered inventory callbacks reflect any
                    // server-side change.
                    GetInventory();
               } else {
                    Debug.LogError("An error occured when attemtpting to deserialize the BuyoutCost.");
                }

                if (onComplete != null) {
                    onComplete(cost);
                }



            }, OnApiCallError);
        }

        public class TicketData {
            public int ticketsLeft;
            public int ticketsMax;
            public DateTime timeNextFreeTicket;
        }

        /// <summary>
        /// Any time field holding DateTime.MaxValue means that pack currency is not refilling.
        /// </summary>
        public class GoldData {
            public int goldAmount;
            public DateTime timeNextFreeGold;
            public DateTime timeNextPremiumGold;
            public DateTime timeNextAdGoldPack;
        }

        /// <summary>
        /// Settled match values returned by the PlayMatchTickets script. ts is tickets spent, ge is
        /// gold earned and pte is tokens earned, matching FinishMatch's offline mapping and logs.
        /// </summary>
        public class MatchResults {
            public int ts;
            public int ge;
            public int pte;
        }

        /// <summary>
        /// BuyoutCost and BuyoutResult are shapes for JsonWrapper to deserialize CloudScript
        /// results into, so their field names follow the script's JSON keys.
        /// </summary>
        public class BuyoutCost {
            public int cost;
        }

        public class BuyoutResult {
            public bool bought;
        }

        public class StorePackData {
            public string id;
            /// <summary>
            /// Created non-null so that ReturnStoreData can add items straight away.
            /// </summary>
            public List<StoreItemData> data = new List<StoreItemData>();
        }

        public class StoreItemData {
            public string id;
            /// <summary>
            /// Both dictionaries are keyed by currency code and hold unsigned prices, which
            /// GetStoreItemPrice casts to int.
            /// </summary>
            public Dictionary<string, uint> realPrices;
            public Dictionary<string, uint> virtualPrices;
        }

        /// <summary>
        /// Offline it always reports a successful buyout. Online, the analytics event and the
        /// inventory refresh happen only when the result deserializes; otherwise the caller
        /// receives false.
        /// </summary>
        public static void BuyoutPlayer(DCricketer cricketer, int tokensRequired, Action<bool> onComplete) {
            Debug.Log("BuyoutPlayer...");
            StartLoadingScreen();

            if (isDebuggingOffline) {
                onComplete(true);
                return;
            }
            
            var request = new ExecuteCloudScriptRequest {
                FunctionName = "BuyoutPlayer",     // The name of the PlayFab CloudScript action to invoke
                FunctionParameter = new { ovr = cricketer.GetOvr(), tokens = tokensRequired }
            };

            PlayFabClientAPI.ExecuteCloudScript(request, result => {
                if (result.Error != null) {
                    Debug.LogError(string.Format("{0} -- {1} \n {2}", result.Error, result.Error.Message, result.Error.StackTrace));
                    return;
                }

                var buyoutResult = PlayFab.Json.JsonWrapper.DeserializeObject<BuyoutResult>(result.FunctionResult.ToString());

                bool bought = false;
                if (buyoutResult != null) {

                    var clientwrite = new WriteClientPlayerEventRequest {

                        EventName = "player_buyout_token",
                        Body = new Dictionary<string, object>() { { "cricketer", cricketer.index }, { "tokens", tokensRequired } },
                        Timestamp = DateTime.UtcNow
                    };

                    PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

                    bought = buyoutResult.bought;

                    Debug.Log(string.Format("DID BUYOUT?", buyoutResult.bought));

                    GetInventory();
                   } else {
                     Debug.LogError("An error occured when attemtpting to deserialize the BuyoutResult.");
                 }

                if (onComplete != null) {
                    onComplete(bought);
                }



            }, OnApiCallError);
        }

        /// <summary>
        /// Offline the price is 10000 / (pack value + 1), so a pack whose enum value is 0 costs
        /// 10000 and value 3 costs 2500. Online, the pack is sent as its enum name.
        /// </summary>
        internal static void GetFreeAgentSecondTryPrice(eFreeAgentPack pack, int tries, Action<int> onComplete) {
            Debug.Log("GetFreeAgentSecondTryPrice...");
            StartLoadingScreen();

            if (isDebuggingOffline) {
                onComplete(10000 / (((int)pack) + 1));
                return;
            }


            var request = new ExecuteCloudScriptRequest {
                FunctionName = "GetFreeAgentSecondTryPrice",     // The name of the PlayFab CloudScript action to invoke
                FunctionParameter = new { tries =tries, pack = pack.ToString() }
            };

            PlayFabClientAPI.ExecuteCloudScript(request, result => { 
                if (result.Error != null) {
                    Debug.LogError(string.Format("{0} -- {1} \n {2}", result.Error, result.Error.Message, result.Error.StackTrace));
                    return;
                }

                Debug.Log("RESULT OF FREAGNSECTRYPR: " + result.FunctionResult.ToString());

                // Copies the script's own log entries into the Unity console.
                foreach (var item in result.Logs)
                {
                    Debug.Log(item.Message.ToString());
                }

                // The script must return a bare integer for this to deserialize.
                int secondTryPrice = PlayFab.Json.JsonWrapper.DeserializeObject<int>(result.FunctionResult.ToString());

                
                    Debug.Log("GetFreeAgentSecondTryPrice? " + secondTryPrice);

                    GetInventory();
        


                if (onComplete != null) {
                    onComplete(secondTryPrice);
                }



            }, OnApiCallError);
        }

        /// <summary>
        /// Follows the same pattern as BuyoutPlayer: it reports bought only when the result
        /// deserializes, and only then writes the event with the pack name and try count and
        /// refreshes inventory.
        /// </summary>
        public static void BuyFreeAgentSecondTry(eFreeAgentPack pack, int tries, Action<bool> onComplete) {
            Debug.Log("BuyFreeAgentSecondTry...");
            StartLoadingScreen();

            if (isDebuggingOffline) {
                onComplete(true);
                return;
            }

            var request = new ExecuteCloudScriptRequest {
                FunctionName = "BuyFreeAgentSecondTry",     // The name of the PlayFab CloudScript action to invoke
                FunctionParameter = new { tries = tries, pack = pack.ToString() }
            };

            PlayFabClientAPI.ExecuteCloudScript(request, result => { 
                if (result.Error != null) {
                    Debug.LogError(string.Format("{0} -- {1} \n {2}", result.Error, result.Error.Message, result.Error.StackTrace));
                    return;
                }

                var buyoutResult = PlayFab.Json.JsonWrapper.DeserializeObject<BuyoutResult>(result.FunctionResult.ToString());

                bool bought = false;
                if (buyoutResult != null) {

                    var clientwrite = new WriteClientPlayerEventRequest {

                        EventName = "player_tokenpack_seconds",
                        Body = new Dictionary<string, object>() { { "pack", pack.ToString() }, { "tries", tries } },
                        Timestamp = DateTime.UtcNow
                    };

                    PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

                    bought = buyoutResult.bought;

                    Debug.Log(string.Format("DID BUY SECOND TRY? ", buyoutResult.bought));

                    GetInventory();
                } else {
                    Debug.LogError("An error occured when attemtpting to deserialize the BuyFreeAgentSecondTry.");
                }

                if (onComplete != null) {
                    onComplete(bought);
                }



            }, OnApiCallError);
        }


        /// <summary>
        /// Offline it returns the campaign match's own ticket price and rewards as if the server
        /// had settled them. Online, the server settles tickets, gold and tokens from the campaign
        /// values and the outcome.
        /// </summary>
        public static void FinishMatch(CampaignMatch cm, Match m, Action<MatchResults> onComplete) {
            Debug.Log("PlayMatchTickets...");
            StartLoadingScreen();

            if(isDebuggingOffline) {
                onComplete(new MatchResults() { ts = cm.ticketPrice, ge = cm.rewardGold, pte = cm.rewardTokensCount});
                return;
            }

                var request = new ExecuteCloudScriptRequest
            {
                FunctionName = "PlayMatchTickets",     // The name of the PlayFab CloudScript action to invoke
                FunctionParameter = new
                {
                    campaignIndex = cm.index,
                    campaignSeason = cm.season,
                    ticketCost = cm.ticketPrice,
                    matchResult = m.outcome.ToString().Substring(0,3),
                    rewardGold = cm.rewardGold,
                    rewardTokens = cm.rewardTokensCount
                }
            };

            // The body records only whether the outcome equals Chasing.
            var matchEndClientDataRequest = new WriteClientPlayerEventRequest
            {
                EventName = "player_match_finish",
                Timestamp = DateTime.UtcNow,
                Body = new Dictionary<string, object>() {{ "outcome", m.outcome == Match.MatchOutcome.Chasing}}
            };

            // This event is sent before and independently of the CloudScript call, so it is
            // recorded even when settlement fails.
            PlayFabClientAPI.WritePlayerEvent(matchEndClientDataRequest, r => { }, OnApiCallError);

            PlayFabClientAPI.ExecuteCloudScript(request, result => { 
                if (result.Error != null) {
                    Debug.LogError(string.Format("{0} -- {1} \n {2}", result.Error, result.Error.Message, result.Error.StackTrace));
                    // The server settled nothing: the match ends with nothing spent or earned.
                    if (onComplete != null) onComplete(new MatchResults());
                    return;
                }

                Debug.Log("MATCH ENERGY REPORT:");
                // If deserialization yields null, onComplete still runs and receives null.
                var matchResults = PlayFab.Json.JsonWrapper.DeserializeObject<MatchResults>(result.FunctionResult.ToString());

                if (matchResults != null) {
                    Debug.Log(string.Format("You spent {0} tickets", matchResults.ts));
                    Debug.Log(string.Format("You earned {0} gold", matchResults.ge));
                    Debug.Log(string.Format("You earned {0} tokens", matchResults.pte));

                    GetInventory();
                } else {
                    Debug.LogError("An error occured when attemtpting to deserialize the MatchEnergyResults.");
                }

                if (onComplete != null) {
                    onComplete(matchResults);
                }



            }, OnApiCallError);
        }

        /// <summary>
        /// Records only an analytics event. No reward is granted here.
        /// </summary>
        public static void EndWatchAd() {
            var clientwrite = new WriteClientPlayerEventRequest {

                EventName = "ads_watch_end",
                Body = new Dictionary<string, object>(),
                Timestamp = DateTime.UtcNow
            };

            PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);
        }

        /// <summary>
        /// Returns -1 when the store has not been cached and 0 when the store is cached but the
        /// item or currency is absent. Otherwise it returns the cached price; for example, an item
        /// priced at 50 GL in StoreGold returns 50 for GoldCode.
        /// </summary>
        public static int GetStoreItemPrice(string itemID, string currencyCode, string storeID) {

            if(storeData == null || !storeData.ContainsKey(storeID)) {
                return -1;
            }

            StorePackData store = storeData[storeID];
            
            foreach (var item in store.data) {
                if(item.id == itemID) {
                    foreach (var virtualPrice in item.virtualPrices) {
                        if(virtualPrice.Key == currencyCode) {

                            Debug.Log("GET STORE ITEM PRICE: " + itemID + " : " + currencyCode + " : " + storeID + " == " + (int)virtualPrice.Value);
                            return (int)virtualPrice.Value;

                        }
                    }
                }

            }
            
            return 0;
        }


        //buy item from catalog
        //
        private static PurchaseItemRequest RequestItemFromStore(string itemId, string currencyCode, string storeID) {


            // The price comes from the cache, so it is only as fresh as the last GetStoreItems
            // call. If the server's price differs, PurchaseItem fails with WrongPrice, and
            // OnApiCallError reloads the store and catalog.
            PurchaseItemRequest request = new PurchaseItemRequest {
                VirtualCurrency = currencyCode,
                ItemId = itemId,
                Price = GetStoreItemPrice(itemId, currencyCode, storeID)
            };

            Debug.Log("CREATED REQUEST WITH VIRTUAL CURRENCY " + request.VirtualCurrency + " AND ITEMID: " + request.ItemId + " AND PRICE: " + request.Price);

            return request;
        }

        /// <summary>
        /// Overwrites the shared gold pack callback. The analytics event is sent before the
        /// purchase and before the offline check, so it is written even when no purchase follows.
        /// </summary>
        internal static void OpenGoldPackAds(Action onComplete) {
            OnSuccessPurchaseGoldPack = onComplete;

            var clientwrite = new WriteClientPlayerEventRequest {

                EventName = "goldpack_buy_ads",
                Body = new Dictionary<string, object>(),
                Timestamp = DateTime.UtcNow
            };

            PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

            if (isDebuggingOffline) {
                // Offline, the gold is added locally and the callback runs at once.
                CC.career.AddGold(CC.career.GetAdsGoldPackAmount());
                onComplete();
                return;
            }
            // Paid in the AG pack currency at StoreGold's cached price.
            PlayFabClientAPI.PurchaseItem(RequestItemFromStore(bundleGoldPackAds, AdGoldPackCode, storeIDGold), OnPurchaseGoldPack, OnApiCallError);
        }

        //free gold pack
        //
        internal static void OpenGoldPackFree(Action onComplete) {
            // Same flow as the ads pack, but paid in the FP pack currency, with its own event name
            // and offline amount.
            OnSuccessPurchaseGoldPack = onComplete;


            var clientwrite = new WriteClientPlayerEventRequest
            {

                EventName = "goldpack_buy_free",
                Body = new Dictionary<string, object>(),
                Timestamp = DateTime.UtcNow
            };

            PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

            if (isDebuggingOffline) {
                CC.career.AddGold(CC.career.GetFreeGoldPackAmount());
                onComplete();
                return;
            }
            PlayFabClientAPI.PurchaseItem(RequestItemFromStore(bundleGoldPackFree, FreePackCode, storeIDGold), OnPurchaseGoldPack, OnApiCallError);
        }

        //premium gold pack
        //
        internal static void OpenGoldPackPremium(Action onComplete) {
            // Same flow again, paid in the PG pack currency.
            OnSuccessPurchaseGoldPack = onComplete;

            var clientwrite = new WriteClientPlayerEventRequest
            {

                EventName = "goldpack_buy_premium",
                Body = new Dictionary<string, object>(),
                Timestamp = DateTime.UtcNow
            };

            PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

            if (isDebuggingOffline) {
                CC.career.AddGold(CC.career.GetPremiumGoldPackAmount());
                onComplete();
                return;
            }
            PlayFabClientAPI.PurchaseItem(RequestItemFromStore(bundleGoldPackPremium, PremiumPackCode, storeIDGold), OnPurchaseGoldPack, OnApiCallError);
        }

        /// <summary>
        /// GetInventory is asynchronous, so the pack callback runs before the refreshed balances
        /// arrive through the inventory callbacks.
        /// </summary>
        private static void OnPurchaseGoldPack(PurchaseItemResult result) {
            GetInventory();

            if (OnSuccessPurchaseGoldPack != null) {
                OnSuccessPurchaseGoldPack();
            }
        }

        /// <summary>
        /// Unlike the other ticket packs, this request names the store directly and leaves currency
        /// and price unset. The event is written only after a successful purchase.
        /// </summary>
        internal static void OpenTicketPackAds(Action onComplete) {

            if (isDebuggingOffline) {
                CC.career.AddTickets(CC.career.GetAdsTicketAmount());
                onComplete();
                return;
            }

            PlayFabClientAPI.PurchaseItem(
               new PurchaseItemRequest
               {
                   ItemId = bundleTicketPackAds,
                   StoreId = storeIDTickets
               },
               result =>
               {

                   GetInventory();
                   // onComplete runs before the inventory refresh answers, so balances seen inside
                   // it may still be the old ones.
                   if (onComplete != null)
                       onComplete();

                   var clientwrite = new WriteClientPlayerEventRequest
                   {

                       EventName = "ticketpack_buy_ads",
                       Body = new Dictionary<string, object>(),
                       Timestamp = DateTime.UtcNow
                   };

                   PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

               }, OnApiCallError);

        }

        /// <summary>
        /// Paid in gold at the price cached for StoreTickets, so that store must be fetched first
        /// or the price sent is -1.
        /// </summary>
        internal static void OpenTicketPackCheap(Action onComplete) {
            if (isDebuggingOffline) {
                CC.career.AddTickets(CC.career.GetCheapTicketPackAmount());
                onComplete();
                return;
            }

            PlayFabClientAPI.PurchaseItem(RequestItemFromStore(bundleTicketPackCheap, GoldCode, storeIDTickets),
                result => {

                    GetInventory();
                    if (onComplete != null)
                        onComplete();

                    var clientwrite = new WriteClientPlayerEventRequest
                    {

                        EventName = "ticketpack_buy_cheap",
                        Body = new Dictionary<string, object>(),
                        Timestamp = DateTime.UtcNow
                    };

                    PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

                }, OnApiCallError);
        }

        internal static void OpenTicketPackPremium(Action onComplete) {
            if (isDebuggingOffline) {
                CC.career.AddTickets(CC.career.GetPremiumTicketPackAmount());
                onComplete();
                return;
            }

            // Same flow as the cheap pack, with the premium bundle and its own event name.
            PlayFabClientAPI.PurchaseItem(RequestItemFromStore(bundleTicketPackPremium, GoldCode, storeIDTickets),
                result => {

                    GetInventory();
                    if (onComplete != null)
                        onComplete();

                    var clientwrite = new WriteClientPlayerEventRequest
                    {

                        EventName = "ticketpack_buy_premium",
                        Body = new Dictionary<string, object>(),
                        Timestamp = DateTime.UtcNow
                    };

                    PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

                }, OnApiCallError);
        }

        /// <summary>
        /// Offline, the pack's price is withdrawn from local gold and success is reported. Online,
        /// onComplete(true) is called only from the success handler; on failure it is never called
        /// and OnApiCallError shows the dialog instead.
        /// </summary>
        internal static void BuyFreeAgentPack(string packID, Action<bool> onComplete) {
            Debug.Log("BuyFreeAgentPack... " + packID);
            StartLoadingScreen();

            if (isDebuggingOffline) {
                CC.career.WithdrawGold(CC.career.FreeAgentPackPrices[packID]);
                onComplete(true);
                return;
            }

            PlayFabClientAPI.PurchaseItem(RequestItemFromStore(packID, GoldCode, storeIDFreeAgentPacks),
                result =>  {

                    GetInventory();

                    // Logs only the first granted item, when one exists.
                    if(result.Items.Count > 0) {
                        Debug.Log("results item: " + result.Items[0].ItemId);
                    }

                    var clientwrite = new WriteClientPlayerEventRequest
                    {

                        EventName = "freeagentpack_buy",
                        Body = new Dictionary<string, object>() {{ "packID", packID }},
                        Timestamp = DateTime.UtcNow
                    };

                    PlayFabClientAPI.WritePlayerEvent(clientwrite, r => { }, OnApiCallError);

                    onComplete(true);

                }, OnApiCallError);
        }


        /// <summary>
        /// The shared failure handler for every API call in this class. It logs the HTTP code, the
        /// error enum with its message and each detail entry on its own line, and then shows the
        /// first two parts in a dialog.
        /// </summary>
        private static void OnApiCallError(PlayFabError err) {

            string httpInfo = string.Format("HTTP:{0}", err.HttpCode);

            string errInfo = string.Format("ERROR:{0} -- {1}", err.Error, err.ErrorMessage);

            string errDet = string.Empty;

            if (err.ErrorDetails != null) {
                foreach (var item in err.ErrorDetails) {
                    errDet += string.Format("{0} \n", item.ToString());
                }
            }

            Debug.LogError(string.Format("{0}\n {1}\n {2}\n", httpInfo, errInfo, errDet));

            // A WrongPrice error means the cached store price sent with a purchase no longer
            // matches the server's, so the store and catalog are reloaded before the player
            // retries.
            if (err.Error == PlayFabErrorCode.WrongPrice) {
                //reload store and catalog
                CC.career.LoadStoreAndCatalog();
            }

            MenuSystemController.Instance.ShowDialog(httpInfo, errInfo, "OK");
        }


    }
}
