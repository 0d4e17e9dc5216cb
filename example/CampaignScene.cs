/*
 * Builds the Campaign scene in code. BuildCampaign first gets the master team list, which Teams
 * reuses if one exists and otherwise creates once and keeps across scene loads. It then makes the
 * team data, player data and CC objects, and a "Menus" root that stays inactive while every type
 * in campaignMenus is made under it. After that it rearranges prototypes, panels and card lists,
 * and shares the menu controller and CC before MainController is made. Top-level objects from Make
 * with no parent start inactive, so the final loop activates them only after every field is
 * filled.
 */
using System;
using System.IO;
using System.Linq;
using AS;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// One child of Menus is made per type, named after the type, so the order here is the order of
    /// the children.
    /// </summary>
    static readonly Type[] campaignMenus =
    {
        typeof(Menu_SignIn), typeof(Menu_ChooseTeam), typeof(Menu_Home), typeof(Menu_Campaign), typeof(Menu_Squad),
        typeof(Menu_FreeAgents), typeof(Menu_DailyChallenge), typeof(Menu_Lineup), typeof(Menu_Reward),
        typeof(Menu_PlayerTokenUnlocked), typeof(Menu_FastTrackTokens), typeof(Menu_SwapTokenPlayer), typeof(Menu_Packs),
        typeof(Menu_BuyTickets), typeof(Menu_Loading), typeof(Menu_SeasonComplete), typeof(Menu_ConfirmPlayMatch),
        typeof(Menu_TokenPackOpen), typeof(Menu_Dialog), typeof(Menu_LoadingServer)
    };

    /// <summary>
    /// The campaign: team data and master list (kept across scenes, as the list is built once), the
    /// player save with ads, the career controller, MainController and the menus under "Menus".
    /// </summary>
    static void BuildCampaign()
    {
        MasterTeamList master = Teams();

        SetupMasterTeamList setup = Make<SetupMasterTeamList>("TeamsData");
        setup.masterList = master;
        setup.gameObject.AddComponent<TeamsData>();
        SetupPlayerData player = Make<SetupPlayerData>("PlayerData");
        CC cc = Make<CC>("CC");
        // player.superbar was filled by Wire inside Make, and Dialog moves its heading and message
        // into the dialogue box, adds a Close button and hides the box.
        Dialog(player.superbar);

        GameObject root = new GameObject("Menus");
        root.SetActive(false);
        // Shared before the menus are made, so any menu field of type MenuSystem points at this
        // one and no new child is made for it.
        Share(root.AddComponent<MenuSystem>());
        foreach (Type t in campaignMenus) Make(t, t.Name, root.transform, true, 0);
        MenuSystemController msc = root.AddComponent<MenuSystemController>();
        // AddComponent does not fill fields the way Make does, so both components on the root are
        // wired by hand.
        Wire(msc);
        Wire(root.GetComponent<MenuSystem>());

        // Lists, prototypes under their parents and the cards' art.
        foreach (UI_CampaignSquadOverview s in root.GetComponentsInChildren<UI_CampaignSquadOverview>()) Cards(s.cardParent, 11);
        Cards(root.GetComponentsInChildren<Menu_Squad>()[0].tokenCardParent, 6);
        Cards(root.GetComponentsInChildren<Menu_PlayerTokenUnlocked>()[0].tokenCardsParent, 6);
        Menu_Campaign campaign = root.GetComponentsInChildren<Menu_Campaign>()[0];
        campaign.prototypeMatchButton.transform.SetParent(campaign.gridMatches.transform);
        campaign.txtSeasonProgress.gameObject.AddComponent<SetColorPercentage>().txt = campaign.txtSeasonProgress;
        Menu_ChooseTeam choose = root.GetComponentsInChildren<Menu_ChooseTeam>()[0];
        choose.btnSelectTeamPrototype.transform.SetParent(choose.cardsParent);
        Menu_Reward reward = root.GetComponentsInChildren<Menu_Reward>()[0];
        reward.rewardCardPrototype.transform.SetParent(reward.cardsParent);
        Menu_FreeAgents agents = root.GetComponentsInChildren<Menu_FreeAgents>()[0];
        // Five pack buttons, pack0 to pack4, under the menu itself.
        agents.packs = Enumerable.Range(0, 5).Select(i => Make<UI_FreeAgentPackButton>("pack" + i, agents.transform)).ToArray();
        // One sprite per eFreeAgentPack value, each named after its value.
        agents.sprPacks = ((eFreeAgentPack[])Enum.GetValues(typeof(eFreeAgentPack))).Select(p => new PlayerPackSprite { packType = p, sprite = new Sprite { name = p.ToString() } }).ToList();
        // Three chance cards under the confirm panel, so they hide with it.
        agents.chanceCards = Enumerable.Range(0, 3).Select(i => Make<UI_CampaignCricketerCard>("chanceCard" + i, agents.panel_Confirm.transform)).ToList();
        Into(agents.panel_Confirm, agents.imgCardPack, agents.txtPackHeading, agents.txtPackDescription, agents.txtPackPriceGold, agents.btnBuyPack, agents.btnClosePanel);
        Menu_PlayerTokenUnlocked unlocked = root.GetComponentsInChildren<Menu_PlayerTokenUnlocked>()[0];
        Into(unlocked.panelDecision, unlocked.btnDecisionSell, unlocked.btnDecisionSwap, unlocked.txtSellPrice);
        Into(unlocked.panelSwap, unlocked.btnCancelSwap, unlocked.btnConfirmSwap, unlocked.cricketerCard, unlocked.tokenCardsParent);
        Menu_ConfirmPlayMatch confirm = root.GetComponentsInChildren<Menu_ConfirmPlayMatch>()[0];
        Into(confirm.panelTicketsRequired, confirm.btnFreeTicket, confirm.txtFreeTicketTime, confirm.btnBuyTickets);
        Into(campaign.prototypeMatchButton.rewards.transform, campaign.prototypeMatchButton.goldAmount, campaign.prototypeMatchButton.tokenAmount);
        Menu_TokenPackOpen open = root.GetComponentsInChildren<Menu_TokenPackOpen>()[0];
        open.cards = Enumerable.Range(0, 3).Select(i => Make<UI_CampaignCricketerCard>("card" + i, open.transform)).ToList();
        // One gold price text under each of GoldSecondL, GoldSecondM and GoldSecondR, kept in that
        // left, middle, right order.
        open.txtGoldPrices = new[] { open.GoldSecondL, open.GoldSecondM, open.GoldSecondR }.Select(g => Make<Text>("txtGoldPrice", g.transform)).ToArray();
        // This comes after every card above is made, because the loop below gives the same cards
        // and flags objects to each card found under the root.
        CardsObject cards = BlankArt.Cards();
        FlagsObject flags = BlankArt.Flags();
        foreach (UI_CampaignCricketerCard c in root.GetComponentsInChildren<UI_CampaignCricketerCard>())
        {
            c.cards = cards;
            c.flags = flags;
            // Four colours, in this order, for each card.
            c.tokenFlagColors = new[] { Color.green, Color.yellow, new Color(1f, 0.5f, 0f), Color.red };
        }

        // Main points at the scene's controllers (a CC of its own would keep it across scene loads).
        Share(msc);
        Share(cc);
        // Made after both Share calls, so its fields of those types take the shared objects.
        MainController main = Make<MainController>("Main");

        // master is here too because Teams leaves a newly made list inactive, and a reused list is
        // already active.
        foreach (Component c in new Component[] { master, setup, player, cc, msc, main }) c.gameObject.SetActive(true);
    }

    /// <summary>
    /// The leagues' Team objects, made once and kept alive.
    /// </summary>
    static MasterTeamList Teams()
    {
        // A list that already exists is returned as is, with no leagues loaded again.
        if (MasterList.masterList) return MasterList.masterList;
        MasterTeamList master = Make<MasterTeamList>("Teams");
        // The list outlives scene loads, so later scenes reach it through MasterList.masterList.
        UnityEngine.Object.DontDestroyOnLoad(master.gameObject);
        // International comes before Campaign in the leagues list.
        master.leagues.Add(LoadLeague("International", master.transform));
        master.leagues.Add(LoadLeague("Campaign", master.transform));
        return master;
    }

    /// <summary>
    /// Gives a card parent its cricketer cards.
    /// </summary>
    static void Cards(Transform parent, int count)
    {
        // Names run card0 to card(count - 1), so Cards(parent, 6) makes card0 to card5, and a
        // count of 0 makes none.
        for (int i = 0; i < count; i++) Make<UI_CampaignCricketerCard>("card" + i, parent);
    }
}
