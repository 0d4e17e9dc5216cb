// Stand-in for the game's PlayFab server (title data, catalog, stores, balances, cloud script); not the real service: it runs in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    /// <summary>
    /// The game's server. The title's data is TitleData.json (embedded); each player's balances are kept per
    /// device id in PlayFabServer.json under Application.persistentDataPath, and recharging currencies grow
    /// back over real time up to their max.
    /// </summary>
    public static class PlayFabServer
    {
        static bool? offline;
        static Title title;

        /// <summary>The device id of the signed-in player, null before sign-in.</summary>
        internal static string session;

        /// <summary>The server cannot be reached: every call fails with a connection error (env CRICKET_SERVER_OFFLINE=1).</summary>
        public static bool Offline
        {
            get { if (offline == null) offline = Environment.GetEnvironmentVariable("CRICKET_SERVER_OFFLINE") == "1"; return offline.Value; }
            set { offline = value; }
        }

        /// <summary>For tests: signs out, forgets every player's account and re-reads the Offline setting.</summary>
        public static void Reset()
        {
            session = null;
            offline = null;
            File.Delete(SavePath);
        }

        static string SavePath { get { return Path.Combine(Application.persistentDataPath, "PlayFabServer.json"); } }

        class Title
        {
            public Dictionary<string, Currency> VirtualCurrencies;
            public JObject TitleData;
            public List<CatalogItem> Catalog;
            public Dictionary<string, List<StoreItem>> Stores;
        }

        class Currency { public int Start, RechargeMax, RechargeSeconds; }

        class Player
        {
            public string PlayFabId;
            public Dictionary<string, int> VirtualCurrency = new Dictionary<string, int>();
            /// <summary>Per recharging currency below its max: the time its next unit started growing.</summary>
            public Dictionary<string, DateTime> RechargeFrom = new Dictionary<string, DateTime>();
            public List<string> Items = new List<string>();
        }

        /// <summary>Thrown by a request handler; the client hands the error to the error callback.</summary>
        internal class Refused : Exception
        {
            public readonly PlayFabError error;
            public Refused(int httpCode, PlayFabErrorCode code, string message) : base(message)
            {
                error = new PlayFabError { HttpCode = httpCode, Error = code, ErrorMessage = message };
            }
        }

        /// <summary>A cloud function's return value; ToString() gives it as JSON.</summary>
        class CloudValue
        {
            readonly object value;
            public CloudValue(object value) { this.value = value; }
            public override string ToString() { return JsonConvert.SerializeObject(value); }
        }

        static Title Data
        {
            get
            {
                if (title == null)
                    using (var s = new StreamReader(typeof(PlayFabServer).Assembly.GetManifestResourceStream("PlayFab.TitleData.json")))
                        title = JsonConvert.DeserializeObject<Title>(s.ReadToEnd());
                return title;
            }
        }

        /// <summary>Loads the players (making the device's account when asked), brings its currencies up to now, runs the change and saves.</summary>
        static T WithPlayer<T>(string deviceId, Func<Player, T> change, bool create = false)
        {
            var players = File.Exists(SavePath) ? JsonConvert.DeserializeObject<Dictionary<string, Player>>(File.ReadAllText(SavePath)) : new Dictionary<string, Player>();
            Player p;
            if (!players.TryGetValue(deviceId, out p) && create)
                players[deviceId] = p = new Player { PlayFabId = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant() };
            if (p != null) Recharge(p);
            T result = change(p);
            if (p != null) Recharge(p);
            File.WriteAllText(SavePath, JsonConvert.SerializeObject(players, Formatting.Indented));
            return result;
        }

        /// <summary>Adds the units grown since the last look, up to the max; starts the clock of a currency that fell below it.</summary>
        static void Recharge(Player p)
        {
            DateTime now = DateTime.UtcNow;
            foreach (var c in Data.VirtualCurrencies)
            {
                if (!p.VirtualCurrency.ContainsKey(c.Key)) p.VirtualCurrency[c.Key] = c.Value.Start;
                if (c.Value.RechargeSeconds <= 0) continue;
                DateTime from;
                if (p.VirtualCurrency[c.Key] >= c.Value.RechargeMax) p.RechargeFrom.Remove(c.Key);
                else if (!p.RechargeFrom.TryGetValue(c.Key, out from)) p.RechargeFrom[c.Key] = now;
                else
                {
                    int grown = (int)((now - from).TotalSeconds / c.Value.RechargeSeconds);
                    p.VirtualCurrency[c.Key] = Math.Min(c.Value.RechargeMax, p.VirtualCurrency[c.Key] + grown);
                    p.RechargeFrom[c.Key] = from.AddSeconds(grown * c.Value.RechargeSeconds);
                    if (p.VirtualCurrency[c.Key] >= c.Value.RechargeMax) p.RechargeFrom.Remove(c.Key);
                }
            }
        }

        internal static LoginResult Login(LoginWithAndroidDeviceIDRequest request)
        {
            string id = WithPlayer(request.AndroidDeviceId, p => {
                if (p == null) throw new Refused(400, PlayFabErrorCode.AccountNotFound, "User not found");
                return p.PlayFabId;
            }, request.CreateAccount == true);
            session = request.AndroidDeviceId;
            return new LoginResult { PlayFabId = id };
        }

        internal static GetTitleDataResult GetTitleData()
        {
            return new GetTitleDataResult {
                Data = Data.TitleData.Properties().ToDictionary(t => t.Name, t => t.Value.Type == JTokenType.String ? (string)t.Value : t.Value.ToString(Formatting.None))
            };
        }

        internal static GetCatalogItemsResult GetCatalog() { return new GetCatalogItemsResult { Catalog = Data.Catalog }; }

        internal static GetStoreItemsResult GetStore(GetStoreItemsRequest request)
        {
            return new GetStoreItemsResult { StoreId = request.StoreId, Store = Store(request.StoreId) };
        }

        static List<StoreItem> Store(string storeId)
        {
            List<StoreItem> store;
            if (storeId == null || !Data.Stores.TryGetValue(storeId, out store))
                throw new Refused(400, PlayFabErrorCode.StoreNotFound, "Store not found: " + storeId);
            return store;
        }

        internal static GetUserInventoryResult GetInventory()
        {
            return WithPlayer(session, p => new GetUserInventoryResult {
                Inventory = p.Items.Select(i => new ItemInstance { ItemId = i }).ToList(),
                VirtualCurrency = new Dictionary<string, int>(p.VirtualCurrency),
                VirtualCurrencyRechargeTimes = Data.VirtualCurrencies.Where(c => c.Value.RechargeSeconds > 0).ToDictionary(c => c.Key, c => {
                    DateTime from;
                    int seconds = c.Value.RechargeSeconds - (p.RechargeFrom.TryGetValue(c.Key, out from) ? (int)(DateTime.UtcNow - from).TotalSeconds : 0);
                    return new VirtualCurrencyRechargeTime { RechargeMax = c.Value.RechargeMax, SecondsToRecharge = seconds };
                })
            });
        }

        /// <summary>
        /// Buys a catalog item at the store's price (the catalog's without a store): the price must match
        /// (an item without prices is free), the balance must cover it, and a bundle grants its currencies.
        /// </summary>
        internal static PurchaseItemResult Purchase(PurchaseItemRequest request)
        {
            CatalogItem item = Data.Catalog.Find(i => i.ItemId == request.ItemId);
            StoreItem storeItem = request.StoreId == null ? null : Store(request.StoreId).Find(i => i.ItemId == request.ItemId);
            if (item == null || (request.StoreId != null && storeItem == null))
                throw new Refused(400, PlayFabErrorCode.ItemNotFound, "Item not found: " + request.ItemId);

            var prices = (storeItem != null ? storeItem.VirtualCurrencyPrices : item.VirtualCurrencyPrices) ?? new Dictionary<string, uint>();
            uint listed;
            int price = request.VirtualCurrency != null && prices.TryGetValue(request.VirtualCurrency, out listed) ? (int)listed : prices.Count == 0 ? 0 : -1;
            if (request.Price != price)
                throw new Refused(400, PlayFabErrorCode.WrongPrice, "Wrong price for " + request.ItemId + ": " + request.Price + " " + request.VirtualCurrency);

            return WithPlayer(session, p => {
                if (price > 0)
                {
                    if (p.VirtualCurrency[request.VirtualCurrency] < price)
                        throw new Refused(400, PlayFabErrorCode.InsufficientFunds, "Insufficient funds: " + price + " " + request.VirtualCurrency + " needed");
                    p.VirtualCurrency[request.VirtualCurrency] -= price;
                }
                if (item.Bundle != null && item.Bundle.BundledVirtualCurrencies != null)
                    foreach (var vc in item.Bundle.BundledVirtualCurrencies) p.VirtualCurrency[vc.Key] += (int)vc.Value;
                else
                    p.Items.Add(item.ItemId);
                return new PurchaseItemResult { Items = new List<ItemInstance> { new ItemInstance { ItemId = item.ItemId } } };
            });
        }

        /// <summary>Free agent packs in eFreeAgentPack order; the index sets the second-try price.</summary>
        static readonly string[] packs = { "Bronze", "Silver", "Gold", "Dorvonia", "Legendary" };

        /// <summary>
        /// The cloud functions PlayFabController calls, with the numbers of its offline branches: a token sells
        /// for ovr * 7 gold, a buy-out costs ovr * 15 gold a token, a further reveal of a pack 10000 / (pack + 1) gold.
        /// </summary>
        internal static ExecuteCloudScriptResult ExecuteCloudScript(ExecuteCloudScriptRequest request)
        {
            JObject a = request.FunctionParameter == null ? new JObject() : JObject.FromObject(request.FunctionParameter);
            var result = new ExecuteCloudScriptResult { Logs = new List<LogStatement>() };
            Func<string, int> n = key => (int)a[key];
            Func<string, int> secondTry = pack => 10000 / (Array.IndexOf(packs, pack) + 1);
            Func<Player, int, bool> pay = (p, gold) => {
                if (p.VirtualCurrency["GL"] < gold) return false;
                p.VirtualCurrency["GL"] -= gold;
                return true;
            };

            object value = WithPlayer<object>(session, p => {
                switch (request.FunctionName)
                {
                    case "PlayMatchTickets":
                        p.VirtualCurrency["TK"] -= n("ticketCost");
                        p.VirtualCurrency["GL"] += n("rewardGold");
                        return new { ts = n("ticketCost"), ge = n("rewardGold"), pte = n("rewardTokens") };
                    case "CheckTokenSellPrice": return n("ovr") * 7 * n("tokens");
                    case "SellPlayerTokens": p.VirtualCurrency["GL"] += n("ovr") * 7 * n("tokens"); return true;
                    case "CheckBuyoutCost": return new { cost = n("ovr") * 15 * n("tokens") };
                    case "BuyoutPlayer": return new { bought = pay(p, n("ovr") * 15 * n("tokens")) };
                    case "GetFreeAgentSecondTryPrice": return secondTry((string)a["pack"]);
                    case "BuyFreeAgentSecondTry": return new { bought = pay(p, secondTry((string)a["pack"])) };
                }
                return null;
            });

            if (value == null)
                result.Error = new ScriptExecutionError { Message = "No cloud function named " + request.FunctionName };
            else
            {
                result.FunctionResult = new CloudValue(value);
                result.Logs.Add(new LogStatement { Message = request.FunctionName + " " + a.ToString(Formatting.None) + " -> " + result.FunctionResult });
            }
            return result;
        }
    }
}
