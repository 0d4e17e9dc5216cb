using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AS
{
    /// <summary>
    /// The Career holds all the state for a players campaign save. It holds references to common game elements
    /// like money, player info and campaign status.
    /// </summary>
    [Serializable()] // Need this attribute to define the file as serializable
    public class Career
    {
        // Name of the Career
        public string name;

        // Campaign reference, this is the subset of data for the Players campaign for this city.
        public Campaign campaign;

        // the players info.
        public PlayerInfo info;

        // the players XP data
        public PlayerXP xpData;

        // the players money data but with a time aspect
        public PlayerMoney money;

        // the players hardcurrency data but with a time aspect
        public PlayerMoney gold;

        // the players tickets data but with a time aspect
        public PlayerMoney tickets;

        #region CURRENCY

        /// <summary>
        /// when does the player receive their next free ticket
        /// </summary>
        DateTime nextFreeTicket = DateTime.MaxValue;

        /// <summary>
        /// the time the player receives next free gold (they can only call the function to get free gold on again at this time)
        /// </summary>
        DateTime nextFreeGold = DateTime.MaxValue;

        /// <summary>
        /// the time the player receives their next free premium gold (they can only call the function to get free gold on again at this time)
        /// </summary>
        DateTime nextFreePremiumGold = DateTime.MaxValue;

        /// <summary>
        /// the ad only gold pack time
        /// </summary>
        DateTime nextAdGold = DateTime.MaxValue;

        /// <summary>
        /// the number of gold to add to the account when an ad pack is taken
        /// </summary>
        int adsGoldPackAmount = 25;

        /// <summary>
        /// the number of gold to add to the account when a free pack is taken
        /// </summary>
        int freeGoldPackAmount = 90;

        /// <summary>
        /// the amount of gold to add to the account when you buy premium pack
        /// </summary>
        int premiumGoldPackAmount = 450;

        /// <summary>
        /// the number of tickets to add to the account with a free ticket call
        /// </summary>
        int freeTicketsAmount = 1;

        /// <summary>
        /// the ticket amount to add with a cheap pack buy
        /// </summary>
        int cheapTicketsAmount = 5;

        /// <summary>
        /// the number of tickets to add with a premium ticket buy
        /// </summary>
        int premiumTicketsAmount = 10;

        /// <summary>
        /// the cost of a cheap pack of tickets
        /// </summary>
        int cheapPackPrice = 19;

        /// <summary>
        /// the cost of a premium ticket pack
        /// </summary>
        int premiumPackPrice = 99;

        public Dictionary<string, int> FreeAgentPackPrices = new Dictionary<string, int>();

        #endregion

        #region EVENTS

        public delegate void MoneyChanged(int newAmount);
        public static event MoneyChanged OnMoneyChanged;

        public delegate void GoldChanged(int newAmount);
        public static event GoldChanged OnGoldChanged;

        public delegate void TicketsChanged(int newAmount, int max);
        public static event TicketsChanged OnTicketsChanged;

        public delegate void GoldChecked(int amount);
        public static event GoldChecked OnGoldChecked;

        public delegate void TicketsChecked(int amount, int max);
        public static event TicketsChecked OnTicketsChecked;

        #endregion

        /// <summary>
        /// Create a default career data
        /// </summary>
        public Career() {
            // The default constructor leaves money, gold, tickets and XP null; the *Check methods
            // create them on first use.
            this.campaign = new Campaign();
        }

        /// <summary>
        /// Create a new career data for a new player
        /// </summary>
        /// <param name="setup"></param>
        public Career(bool setup, int teamID = 49)
        {
            // flag to say this is a new save so that we create a team in this campaign
            if (setup)
            {
                // A new career starts with empty gold and ticket stores; money and XP are created
                // on first use.
                this.campaign = new Campaign(true, teamID);
                this.gold = new PlayerMoney();
                this.tickets = new PlayerMoney();

            }
            else
            {
                this.campaign = new Campaign();
            }
        }
        /// <summary>
        /// load the campaign data of this career
        /// </summary>
        internal void LoadCampaign()
        {
            campaign.LoadCampaignData();
        }

        /// <summary>
        /// request the currency values from the server and make sure every currency store exists
        /// </summary>
        public void CurrencyCheck(bool serverCall = true)
        {
            // get the playfab currency values
            PlayFabController.GetTicketData(UpdateTickets);
            PlayFabController.GetGoldData(UpdateGold);
            // GoldCheck and TicketsCheck create any missing store and raise their checked events
            // with the current amounts.
            GoldCheck();
            TicketsCheck();
            
            MoneyCheck();

            CheckXPExists();
        }

        /// <summary>
        /// Starts the backend requests for title data, the catalog and the three stores. Each
        /// callback fills its own fields when it returns, in no set order.
        /// </summary>
        public void LoadStoreAndCatalog()
        {
            // get title data
            PlayFabController.GetTitleData();

            // load the entire catalog from playfab and store it in a field
            PlayFabController.GetCatalog(LoadedCatalog);

            // load the gold pack to store its details
            PlayFabController.GetStoreItems("StoreGold", LoadedGoldStoreData);

            // load the ticket packs to store its details
            PlayFabController.GetStoreItems("StoreTickets", LoadedTicketStoreData);

            // The free agent pack prices stay empty until this store request returns.
            PlayFabController.GetStoreItems("StoreFreeAgentPacks", LoadedFreeAgentPackStoreData);
        }

        /// <summary>
        /// Reads the gold prices of the two ticket bundles from the given store, replacing the
        /// default prices of 19 and 99.
        /// </summary>
        private void LoadedTicketStoreData(PlayFabController.StorePackData store)
        {
            string storeID = store.id;

            // cheap ticket price in gold
            cheapPackPrice = PlayFabController.GetStoreItemPrice("ticketBundleCheap", "GL", storeID);
            // Both prices are looked up under the "GL" currency code, so ticket packs are bought
            // with gold.
            premiumPackPrice = PlayFabController.GetStoreItemPrice("ticketBundlePremium", "GL", storeID);
        }

        /// <summary>
        /// Rebuilds the free agent pack price table from the given store, so every pack listed
        /// below has a current gold price.
        /// </summary>
        private void LoadedFreeAgentPackStoreData(PlayFabController.StorePackData store)
        {
            string storeID = store.id;

            // A fresh dictionary is made on each load, so a pack dropped from the list below
            // leaves no stale price behind.
            FreeAgentPackPrices = new Dictionary<string, int>();

            AddFreeAgentPackPrice("freeAgentPackBronze", storeID);
            AddFreeAgentPackPrice("freeAgentPackSilver", storeID);
            AddFreeAgentPackPrice("freeAgentPackGold", storeID);
            AddFreeAgentPackPrice("freeAgentPackDorvonia", storeID);
            AddFreeAgentPackPrice("freeAgentPackLegendary", storeID);


        }

        /// <summary>
        /// Adds a pack key with a price of zero if it is missing, then overwrites it with the
        /// store's gold price.
        /// </summary>
        private void AddFreeAgentPackPrice(string packID, string storeID)
        {
            if (!FreeAgentPackPrices.ContainsKey(packID))
            {
                FreeAgentPackPrices.Add(packID, 0);
            }

            // The store lookup always wins, including over an entry that was already in the table.
            FreeAgentPackPrices[packID] =  PlayFabController.GetStoreItemPrice(packID, "GL", storeID);
        }

        /// <summary>
        /// Replaces the default bundle amounts with the amounts the catalog bundles actually grant.
        /// </summary>
        private void LoadedCatalog(List<PlayFab.ClientModels.CatalogItem> catalogItems)
        {
            // work out what the prices for the gold bundles amounts
            // ad gold bundle amount
            adsGoldPackAmount = GetVCFromBundleItem(catalogItems, "adGoldPackBundle", "GL");

            // free gold bundle amount
            freeGoldPackAmount = GetVCFromBundleItem(catalogItems, "freeGoldPackBundle", "GL");

            // premium gold bundle amount
            premiumGoldPackAmount = GetVCFromBundleItem(catalogItems, "premiumPackBundle", "GL");

            // free ticket bundle amount
            freeTicketsAmount = GetVCFromBundleItem(catalogItems, "ticketBundleAds", "TK");
            
            // cheap ticket bundle amount
            cheapTicketsAmount = GetVCFromBundleItem(catalogItems, "ticketBundleCheap", "TK");
            
            // premium ticket bundle amount
            premiumTicketsAmount = GetVCFromBundleItem(catalogItems, "ticketBundlePremium", "TK");
        }

        /// <summary>
        /// Returns how much of one virtual currency a bundle grants, found by matching both the
        /// item id and the currency code.
        /// </summary>
        private int GetVCFromBundleItem(List<PlayFab.ClientModels.CatalogItem> catalogItems, string bundleID, string currencyCode)
        {
            foreach (var item in catalogItems)
            {
                if (item.ItemId == bundleID)
                {
                    // The first entry whose key matches the currency code is returned.
                    foreach (KeyValuePair<string, uint> kp in item.Bundle.BundledVirtualCurrencies)
                    {
                        if (kp.Key == currencyCode)
                        {
                            // The catalog value is unsigned, so this cast is needed to fit the int
                            // fields.
                            return (int)kp.Value;
                        }
                    }
                }
            }

            // 0 means the bundle or the currency was not found, and it is returned the same way as
            // a real amount of zero.
            return 0;
        }

        private void LoadedGoldStoreData(PlayFabController.StorePackData data)
        {
        }

        #region GOLD

        /// <summary>
        /// get the time for the next free pack so the player can't call
        /// </summary>
        /// <returns></returns>
        internal DateTime GetNextFreePackTime()
        {
            return nextFreeGold;
        }

        /// <summary>
        /// get the time for the next free premium pack so the player can't call
        /// </summary>
        /// <returns></returns>
        internal DateTime GetNextPremiumPackTime()
        {
            return nextFreePremiumGold;
        }

        /// <summary>
        /// get the time for the next free ad gold pack so the player can't call
        /// </summary>
        /// <returns></returns>
        internal DateTime GetNextAdGoldPackTime()
        {
            return nextAdGold;
        }

        /// <summary>
        /// return the amount of gold that will be given to the player from an ad call
        /// </summary>
        /// <returns></returns>
        internal int GetAdsGoldPackAmount()
        {
            return adsGoldPackAmount;
        }

        /// <summary>
        /// return the amount of gold that will be given to the player from a free pack
        /// </summary>
        /// <returns></returns>
        internal int GetFreeGoldPackAmount()
        {
            return freeGoldPackAmount;
        }

        /// <summary>
        /// return the amount of gold that will be given to the player from a premium pack
        /// </summary>
        /// <returns></returns>
        internal int GetPremiumGoldPackAmount()
        {
            return premiumGoldPackAmount;
        }

        /// <summary>
        /// Get the ticket amount for the ad reward
        /// </summary>
        /// <returns></returns>
        internal int GetAdsTicketAmount()
        {
            return freeTicketsAmount;
        }

        /// <summary>
        /// Get the ticket amount for the cheap pack
        /// </summary>
        /// <returns></returns>
        internal int GetCheapTicketPackAmount()
        {
            return cheapTicketsAmount;
        }

        /// <summary>
        /// Get the ticket amount for the premium pack
        /// </summary>
        /// <returns></returns>
        internal int GetPremiumTicketPackAmount()
        {
            return premiumTicketsAmount;
        }

        /// <summary>
        /// Get the gold cost of buying the cheap ticket pack
        /// </summary>
        /// <returns></returns>
        internal int GetCheapTicketPackPrice()
        {
            return cheapPackPrice;
        }

        /// <summary>
        /// Get the gold cost of buying the premium ticket pack
        /// </summary>
        /// <returns></returns>
        internal int GetPremiumTicketPackPrice()
        {
            return premiumPackPrice;
        }

        #endregion

        #region TICKETS

        /// <summary>
        /// Copies the server's ticket state into the local store: next free ticket time, ticket cap
        /// and ticket count.
        /// </summary>
        private void UpdateTickets(PlayFabController.TicketData ticketData)
        {

            nextFreeTicket = ticketData.timeNextFreeTicket;
            // The cap is set before the count changes, so the OnTicketsChanged raised below
            // already reports the new max.
            tickets.SetMax(ticketData.ticketsMax);

            // fix if they are not equal
            AddTickets(ticketData.ticketsLeft - GetTickets());
        }

        #endregion


        /// <summary>
        /// Copies the server's gold timers and balance into the local store.
        /// </summary>
        private void UpdateGold(PlayFabController.GoldData goldData)
        {
            nextAdGold = goldData.timeNextAdGoldPack;
            nextFreeGold = goldData.timeNextFreeGold;
            nextFreePremiumGold = goldData.timeNextPremiumGold;
            // The local balance is brought into line with the server by adding the difference; for
            // example, a server value of 120 with 100 held locally adds 20. AddGold also saves the
            // career and raises OnGoldChanged.
            AddGold(goldData.goldAmount - GetGold());
        }

        #region XP

        /// <summary>
        /// XP control functions to get, have and give xp to the player
        /// </summary>
        /// 
        public int GetXP()
        {
            // The XP store is created on demand, because a save loaded without XP data has none.
            CheckXPExists();
            return xpData.GetXP();
        }

        public void AddXP(int amount)
        {
            CheckXPExists();
            xpData.AddXP(amount);
        }

        private void CheckXPExists()
        {
            if (xpData == null)
            {
                xpData = new PlayerXP();
            }
        }

        public int GetLevel()
        {
            CheckXPExists();
            // The level depends only on the XP total, read through GetXP.
            return PlayerXP.GetLevelFromXP(GetXP());
        }

        #endregion

        #region MONEY

        /// <summary>
        /// Money control functions to get, have and give money to the player
        /// </summary>
        /// <param name="amount"></param>
        public void AddMoney(int amount)
        {
            MoneyCheck();

            money.AddMoney(amount);

            if (OnMoneyChanged != null)
            {
                OnMoneyChanged(this.GetMoney());
            }
        }

        public void WithdrawMoney(int amount)
        {
            MoneyCheck();
            // A withdrawal larger than the balance is skipped without any event, so the balance
            // never drops below zero this way.
            if (!this.HasMoney(amount))
                return;

            money.WithdrawMoney(amount);

            if (OnMoneyChanged != null)
            {
                OnMoneyChanged(this.GetMoney());
            }
        }

        public bool HasMoney(int amount = 0)
        {
            MoneyCheck();

            return money.HasEnoughMoney(amount);
        }

        #endregion

        internal bool HasEnoughTicketsToPlayMatch(CampaignMatch campaignMatch)
        {
            return this.HasTickets(campaignMatch.ticketPrice);
        }

        public int GetMoney()
        {
            MoneyCheck();
            return money.GetMoney();
        }

        public void MoneyCheck()
        {
            if (money == null)
            {
                money = new PlayerMoney();
            }
        }

        #region HARD CURRENCY

        /// <summary>
        /// Every gold change is saved to disk at once. A negative amount lowers the balance with no
        /// check, as UpdateGold does to match the server.
        /// </summary>
        public void AddGold(int amount)
        {
            GoldCheck();
            gold.AddMoney(amount);
            // This needs CC.Instance to be set, so gold cannot change before the career controller
            // has awaked.
            CC.Instance.Save();

            if (OnGoldChanged != null)
            {
                OnGoldChanged(this.GetGold());
            }
            Debug.Log("ADD GOLD: " + amount);
        }

        public void WithdrawGold(int amount)
        {
            GoldCheck();
            if (!this.HasGold(amount))
                return;

            gold.WithdrawMoney(amount);

            if (OnGoldChanged != null)
            {
                OnGoldChanged(this.GetGold());
            }
        }

        public bool HasGold(int amount = 0)
        {
            GoldCheck();

            return gold.HasEnoughMoney(amount);
        }

        public int GetGold()
        {
            GoldCheck();
            return gold.GetMoney();
        }

        /// <summary>
        /// Raises OnGoldChecked on every call, and GetGold and HasGold both call it, so listeners
        /// hear of any balance read as well as any change.
        /// </summary>
        public void GoldCheck()
        {
            if (gold == null)
            {
                gold = new PlayerMoney();
            }

            if (OnGoldChecked != null)
            {
                OnGoldChecked(gold.GetMoney());
            }
        }

        #endregion

        #region TICKETS

        /// <summary>
        /// Changes the ticket count by amount, saves and reports the new count with the cap. The
        /// count is not limited to the cap here.
        /// </summary>
        public void AddTickets(int amount)
        {
            TicketsCheck();

            tickets.AddMoney(amount);
            CC.Instance.Save();

            if (OnTicketsChanged != null)
            {
                OnTicketsChanged(this.GetTickets(), tickets.GetMax());
            }
            Debug.Log("ADD Tickets: " + amount);
        }

        public void WithdrawTickets(int amount)
        {
            TicketsCheck();
            if (!this.HasTickets(amount))
                return;

            tickets.WithdrawMoney(amount);

            
            if (OnTicketsChanged != null)
            {
                OnTicketsChanged(this.GetTickets(), tickets.GetMax());
            }
        }

        public bool HasTickets(int amount = 0)
        {
            TicketsCheck();

            return tickets.HasEnoughMoney(amount);
        }

        public int GetTickets()
        {
            TicketsCheck();
            return tickets.GetMoney();
        }

        /// <summary>
        /// Stays at DateTime.MaxValue until the server ticket data has arrived.
        /// </summary>
        internal DateTime GetTicketTime()
        {
            return nextFreeTicket;
        }

        /// <summary>
        /// Raises OnTicketsChecked on every read of the ticket count, like GoldCheck does for gold.
        /// </summary>
        public void TicketsCheck()
        {
            if (tickets == null)
            {
                tickets = new PlayerMoney();
            }

            if (OnTicketsChecked != null)
            {
                OnTicketsChecked(tickets.GetMoney(), tickets.GetMax());
            }
        }

        #endregion
    }
}
