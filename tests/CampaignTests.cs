using System.IO;
using System.Linq;
using System.Reflection;
using AS;
using Newtonsoft.Json.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The campaign scene driven as a player: clicks, keys and waits, reading the menus, the server and the save.
/// </summary>
public class CampaignTests
{
    /// <summary>
    /// Menu paths passed to Txt and Click are relative to the Menus object, and so is topBar. Game
    /// scene paths in PlayConfirmed call Host.Click directly and skip this prefix.
    /// </summary>
    const string M = "Menus/";

    /// <summary>
    /// Uses the GameObject that Host.Find returns. A wrong path fails with a null reference here,
    /// not with an assert message.
    /// </summary>
    static string Txt(string path) { return Host.Find(M + path).GetComponent<Text>().text; }
    /// <summary>
    /// The runtime type of the open menu, which the tests compare with typeof(Menu_...).
    /// </summary>
    static System.Type Menu { get { return MenuSystemController.Instance.menuSystem.currentMenu.GetType(); } }
    /// <summary>
    /// A false result from Host.Click fails the test, with the path as its message. The half-second
    /// wait lets the button's handlers and any menu switch finish.
    /// </summary>
    static void Click(string path) { Assert.True(Host.Click(M + path), path); Host.Wait(0.5f); }
    /// <summary>
    /// GetKeyDown only sees the key in the frame after PressKey, so the wait is what lets the menu
    /// react to it.
    /// </summary>
    static void Key(KeyCode k) { Host.PressKey(k); Host.Wait(0.5f); }

    /// <summary>A first start that picks the first team of the list and continues to home.</summary>
    static void NewCareer()
    {
        TestGame.Fresh();
        TestGame.Start("Campaign");
        // Without a "#n" suffix the path picks the first cloned card. Other tests reach later
        // siblings of the same name with "#1", "#11", and so on.
        Click("Menu_ChooseTeam/cardsParent/btnSelectTeamPrototype(Clone)");
        Click("Menu_ChooseTeam/btnContinue");
        // An extra second so Menu_Home is open before the test goes on.
        Host.Wait(1f);
    }

    /// <summary>The app started again: engine and statics as new, the save folder and server kept.</summary>
    static void Restart()
    {
        Host.Reset();
        // Clears the private static sign-in flag through reflection, so the next start signs in
        // again instead of reusing the last run's state.
        typeof(PlayFabController).GetField("isAuthenticated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // These statics outlive Host.Reset. Nulling them means the restarted scene cannot reuse
        // the previous run's career or team data.
        CC.career = null;
        MasterList.teamDatabase = null;
        TestGame.Start("Campaign");
    }

    /// <summary>Sets a balance of the player on the server.</summary>
    static void ServerBalance(string currency, int value)
    {
        string path = Path.Combine(Host.DataPath, "PlayFabServer.json");
        JObject players = JObject.Parse(File.ReadAllText(path));
        // Overwrites the balance of every player in the file, so the test needs no player id. The
        // game only sees the new value after a CurrencyCheck(true).
        foreach (JProperty p in players.Properties()) p.Value["VirtualCurrency"][currency] = value;
        File.WriteAllText(path, players.ToString());
    }

    /// <summary>
    /// Reads the local career's gold, not the server file.
    /// </summary>
    static int Gold { get { return CC.career.GetGold(); } }

    [Fact]
    public void Job1_StartUpSignInFailsThenRetrySignsIn()
    {
        TestGame.Fresh();
        // With the server offline the first sign-in fails. Going back online before the OK click
        // lets the retry succeed.
        PlayFabServer.Offline = true;
        TestGame.Start("Campaign");
        Assert.Equal(typeof(Menu_Dialog), Menu);
        Assert.Equal("SIGN IN FAILED", Txt("Menu_Dialog/txtHeading"));
        Assert.Equal("RETRY", Txt("Menu_Dialog/txtButtonText"));
        PlayFabServer.Offline = false;
        Click("Menu_Dialog/btnOK");
        Assert.Equal(typeof(Menu_ChooseTeam), Menu);
        Assert.Equal(6, Host.Find(M + "Menu_ChooseTeam/cardsParent").GetComponentsInChildren<UI_ButtonTeamSelect>().Length);
        Assert.Equal(19, CC.career.GetCheapTicketPackPrice());
        Assert.Equal(250, CC.career.FreeAgentPackPrices["freeAgentPackBronze"]);
        Assert.Equal(5, CC.career.GetCheapTicketPackAmount());
    }

    [Fact]
    public void Job2_NewCareerIsSavedEncryptedAndOpensHome()
    {
        TestGame.Fresh();
        TestGame.Start("Campaign");
        // Continue stays hidden until a team card is chosen.
        Assert.False(Host.Find(M + "Menu_ChooseTeam/btnContinue").activeSelf);
        Assert.Equal("Sydney Sharks", Host.Find(M + "Menu_ChooseTeam/cardsParent/btnSelectTeamPrototype(Clone)/txtTeamName").GetComponent<Text>().text);
        Click("Menu_ChooseTeam/cardsParent/btnSelectTeamPrototype(Clone)");
        string file = Path.Combine(Host.DataPath, "SCUU_career001.arx");
        // The save file held open elsewhere: Continue gives up, and works once it is free.
        var held = File.Open(file, FileMode.Create, FileAccess.Write, FileShare.None);
        var click = new System.Threading.Thread(() => Host.Click(M + "Menu_ChooseTeam/btnContinue")) { IsBackground = true };
        click.Start();
        Assert.True(click.Join(5000));
        held.Dispose();
        // A failed save leaves the player on the team choice, so a second Continue can succeed.
        Assert.Equal(typeof(Menu_ChooseTeam), Menu);
        Click("Menu_ChooseTeam/btnContinue");
        Assert.Equal(typeof(Menu_Home), Menu);
        Assert.True(File.Exists(file));
        // The plain career id does not appear in the file, so the save is not written as plain
        // text.
        Assert.DoesNotContain("career001", File.ReadAllText(file));
        Assert.Equal(49, CC.Campaign.teamID);
    }

    [Fact]
    public void Job3_SavedCareerLoadsHomeAndResetDeletesSaves()
    {
        NewCareer();
        CC.Campaign.seasonMatch = 3;
        CC.Instance.Save();
        Restart();
        Assert.Equal(typeof(Menu_Home), Menu);
        // The menu shows seasonMatch plus one: the saved value 3 is shown as "Match 4".
        Assert.Equal("Match 4", Txt("Menu_Home/txtSeasonMatch"));
        Click("Menu_Home/btnResetData");
        // Reset removes every file in the data folder whose name starts with SCUU_.
        Assert.Empty(Directory.GetFiles(Host.DataPath, "SCUU_*"));
    }

    [Fact]
    public void Job4_HomeShowsTeamSeasonProgressAndTopBarOpensShops()
    {
        NewCareer();
        CC.Campaign.seasonMatch = 6;
        // Changing seasonMatch alone does not redraw the menu. ReloadScreen and the wait refresh
        // Menu_Home.
        MenuSystemController.Instance.ReloadScreen();
        Host.Wait(0.5f);
        Assert.Equal("Sydney Sharks", Txt("Menu_Home/teamInfo/txtName"));
        Assert.Equal(CC.Campaign.GetOverall() + "", Txt("Menu_Home/teamInfo/overall"));
        Assert.Equal("Season 1", Txt("Menu_Home/txtSeasonName"));
        Assert.Equal("Match 7", Txt("Menu_Home/txtSeasonMatch"));
        Assert.Equal("CAMPAIGN", Txt("Menu_Home/nodeCampaign/txtHeading"));
        // 6 of 12 matches done gives a fill of 6 / 12 = 0.5. The same value shows as "Match 7".
        Assert.Equal(0.5f, Host.Find(M + "Menu_Home/progressBar").GetComponent<Image>().fillAmount);
        Assert.Equal("1,000", Txt("topBar/txtGold"));
        Assert.Equal("20/20", Txt("topBar/txtTickets"));
        Click("topBar/btnBuyGold");
        Assert.Equal(typeof(Menu_Packs), Menu);
        Click("topBar/btnBuyTickets");
        Assert.Equal(typeof(Menu_BuyTickets), Menu);
    }

    [Fact]
    public void Job5_CampaignGridShowsTwelveMatchesPlayableLockedAndPages()
    {
        NewCareer();
        CC.Campaign.season = 1;
        CC.Campaign.seasonMatch = 1;
        Click("Menu_Home/btnCampaign");
        Assert.Equal("SEASON 02", Txt("Menu_Campaign/txtSeasonName"));
        Text pct = Host.Find(M + "Menu_Campaign/txtSeasonProgress").GetComponent<Text>();
        // The colour is red scaled by the percentage: text "8%" gives red × (8 + 20) / 70 = 0.4.
        // Color's * operator scales alpha too.
        Assert.Equal(Color.red * ((int.Parse(pct.text.TrimEnd('%')) + 20f) / 70f), pct.color);
        UI_MatchGridButton[] grid = Host.Find(M + "Menu_Campaign/gridMatches").GetComponentsInChildren<UI_MatchGridButton>();
        Assert.Equal(12, grid.Length);
        CampaignMatch next = CC.Campaign.GetMatch(1, 1);
        // Labels read season-match, both one-based: grid[1] is match index 1 of season index 1, so
        // it shows "2-02". The tokens line is empty when the match gives none.
        Assert.Equal("2-02\nOVR " + next.opponentOverall + "\nGOLD: " + next.rewardGold + "\n" + (next.rewardTokensCount > 0 ? "tokens" : "") + "\nPLAY!", grid[1].txtText.text);
        Assert.True(grid[0].replayable.activeSelf);
        // Matches after the next one are locked and show only their label.
        Assert.True(grid[2].locked.activeSelf);
        Assert.Equal("2-03", grid[2].txtText.text);
        Assert.False(Host.Find(M + "Menu_Campaign/btnNextSeason").activeSelf);
        Click("Menu_Campaign/btnPrevSeason");
        Assert.Equal("SEASON 01", Txt("Menu_Campaign/txtSeasonName"));
        Assert.Equal("100%", Txt("Menu_Campaign/txtSeasonProgress"));
        Click("Menu_Campaign/btnNextSeason");
        // Invokes the grid button's own event instead of going through Host.Click, so the test
        // waits by hand.
        grid[1].onClick.Invoke();
        Host.Wait(0.5f);
        Assert.Equal(typeof(Menu_ConfirmPlayMatch), Menu);
    }

    [Fact]
    public void Job6_PlayMatchWithTicketsLoadsLineupAndGameWithoutOpensTicketShop()
    {
        NewCareer();
        Click("Menu_Home/btnCampaign");
        Click("Menu_Campaign/gridMatches/prototypeMatchButton(Clone)");
        Assert.Equal("1", Txt("Menu_ConfirmPlayMatch/txtTicketPrice"));
        Click("Menu_ConfirmPlayMatch/btnPlay");
        // Escape is ignored while Menu_Loading is open. The second Escape shows the same for
        // Menu_Lineup.
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_Loading), Menu);
        Host.Wait(2f);
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_Lineup), Menu);
        Assert.Same(CC.Campaign.GetNextMatch().GetType(), Campaign.currentMatch.GetType());
        Assert.Equal(Campaign.theirTeamTeam.info.name, Txt("Menu_Lineup/theirTeamInfo/txtName"));
        Assert.Equal(11, Host.Find(M + "Menu_Lineup/theirTeam/cardParent").GetComponentsInChildren<UI_CampaignCricketerCard>().Length);
        Assert.NotEqual("", Txt("Menu_Lineup/myTeam/cardParent/card0/txtName"));
        Click("Menu_Lineup/btnContinue");
        // Continue on the lineup switches the Host to the Game scene.
        Assert.Equal("Game", Host.SceneName);

        NewCareer();
        ServerBalance("TK", 0);
        // Pulls the zero ticket balance from the server into the career.
        CC.career.CurrencyCheck(true);
        Click("Menu_Home/btnCampaign");
        Click("Menu_Campaign/gridMatches/prototypeMatchButton(Clone)");
        Click("Menu_ConfirmPlayMatch/btnPlay");
        // With no tickets, Play opens this panel instead of loading the match.
        Assert.True(Host.Find(M + "Menu_ConfirmPlayMatch/panelTicketsRequired").activeSelf);
        Click("Menu_ConfirmPlayMatch/panelTicketsRequired/btnBuyTickets");
        Assert.Equal(typeof(Menu_BuyTickets), Menu);
        // Escape from the ticket shop goes back to the confirm menu, whose Upgrade Squad button
        // the next click uses.
        Key(KeyCode.Escape);
        Click("Menu_ConfirmPlayMatch/btnUpgradeSquad");
        Assert.Equal(typeof(Menu_Squad), Menu);
    }

    /// <summary>Plays the confirmed match in the Game scene (won, or played out and set lost) and comes back.</summary>
    static void PlayConfirmed(bool win)
    {
        Click("Menu_ConfirmPlayMatch/btnPlay");
        Host.Wait(2f);
        Click("Menu_Lineup/btnContinue");
        // Game scene paths are absolute, and these clicks do not wait. For a loss, the outcome is
        // overwritten after Play and before Finish, so Finish settles it as a loss.
        Assert.True(Host.Click(win ? "Game/Canvas/Setup/WinMatch" : "Game/Canvas/Setup/Play"));
        if (!win) MatchData.match.outcome = Match.MatchOutcome.Defending;
        Assert.True(Host.Click("Game/Canvas/Setup/Finish"));
        Assert.True(Host.Click("Game/Canvas/Result/Continue"));
        // Gives the Campaign scene a second to load and show the reward menu.
        Host.Wait(1f);
    }

    /// <summary>Turns every reward card (revealing the tokens) and continues.</summary>
    static void ClaimRewards()
    {
        // Walks the cards "#0", "#1", and so on until Host.Find returns null.
        for (int i = 0; Host.Find(M + "Menu_Reward/cardsParent/rewardCardPrototype(Clone)#" + i) != null; i++)
        {
            Click("Menu_Reward/cardsParent/rewardCardPrototype(Clone)#" + i);
            // Only a token card opens Menu_PlayerTokenUnlocked. Other cards stay on the reward
            // menu, and the loop moves on.
            if (Menu != typeof(Menu_PlayerTokenUnlocked)) continue;
            Click("Menu_PlayerTokenUnlocked/card");
            Click("Menu_PlayerTokenUnlocked/btnContinue");
        }
        Click("Menu_Reward/btnContinue");
    }

    [Fact]
    public void Job7_WonMatchIsSettledMovesTheCampaignAndGrantsRewardCards()
    {
        NewCareer();
        // Makes match 1 of season 0 the next match, so grid button "#1" plays it.
        CC.Campaign.seasonMatch = 1;
        CampaignMatch m = CC.Campaign.GetMatch(0, 1);
        Click("Menu_Home/btnCampaign");
        Click("Menu_Campaign/gridMatches/prototypeMatchButton(Clone)#1");
        PlayConfirmed(true);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
        // Escape is ignored on the reward menu while cards are still unclaimed.
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_Reward), Menu);
        // Gold and tickets are settled before any card is turned: 1000 + rewardGold gold, and 20
        // minus the ticket price in tickets.
        Assert.Equal((1000 + m.rewardGold, 20 - m.ticketPrice), (Gold, CC.career.GetTickets()));
        Assert.Equal(2, CC.Campaign.seasonMatch);
        Assert.Equal(m.rewardGold + "", Txt("Menu_Reward/cardsParent/rewardCardPrototype(Clone)/txtValue"));
        Click("Menu_Reward/cardsParent/rewardCardPrototype(Clone)");
        Click("Menu_Reward/cardsParent/rewardCardPrototype(Clone)#1");
        Assert.Equal(typeof(Menu_PlayerTokenUnlocked), Menu);
        Click("Menu_PlayerTokenUnlocked/card");
        Click("Menu_PlayerTokenUnlocked/btnContinue");
        // Card 1 held the match's token, so the squad now holds exactly one.
        Assert.Equal(1, CC.Campaign.squad.GetPlayerTokenDict().Values.Sum());
        Key(KeyCode.Escape);
        Assert.Empty(CC.Campaign.GetPendingRewards());
        Assert.Equal(typeof(Menu_Campaign), Menu);
        // 2 of 12 matches is 16.67 %, shown truncated as "16%".
        Assert.Equal("16%", Txt("Menu_Campaign/txtSeasonProgress"));
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_Home), Menu);
    }

    [Fact]
    public void MatchResultsLossTwelfthWinAndDailyChallenge()
    {
        NewCareer();
        Click("Menu_Home/btnCampaign");
        Click("Menu_Campaign/gridMatches/prototypeMatchButton(Clone)");
        PlayConfirmed(false);
        // A loss spends the ticket (20 → 19) but leaves seasonMatch at 0.
        Assert.Equal((0, 19), (CC.Campaign.seasonMatch, CC.career.GetTickets()));
        ClaimRewards();

        CC.Campaign.seasonMatch = 11;
        MenuSystemController.Instance.ReloadScreen();
        Host.Wait(0.5f);
        Click("Menu_Campaign/gridMatches/prototypeMatchButton(Clone)#11");
        PlayConfirmed(true);
        ClaimRewards();
        Assert.Equal(typeof(Menu_SeasonComplete), Menu);
        // Winning the twelfth match moves to season 1, match 0, and the reward flow ends on
        // Menu_SeasonComplete.
        Assert.Equal((1, 0), (CC.Campaign.season, CC.Campaign.seasonMatch));

        MenuSystemController.Instance.GoToDailyChallenge();
        Host.Wait(0.5f);
        Click("Menu_DailyChallenge/btnEasy");
        PlayConfirmed(true);
        // A daily challenge win leaves the campaign position as it was and clears the challenge's
        // current match.
        Assert.Equal((1, 0), (CC.Campaign.season, CC.Campaign.seasonMatch));
        Assert.Null(DailyChallengeSystem.currentMatch);
        ClaimRewards();
        Assert.Equal(typeof(Menu_DailyChallenge), Menu);
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_Home), Menu);
    }

    [Fact]
    public void Job8_DailyChallengesUseTheConfirmAndLeaveTheCampaign()
    {
        NewCareer();
        Click("Menu_Home/btnDailyChallenge");
        Assert.Equal("INTRO", Txt("Menu_DailyChallenge/btnEasy/txtText"));
        Assert.Equal("BRONZE", Txt("Menu_DailyChallenge/btnMed/txtText"));
        Assert.Equal("SILVER", Txt("Menu_DailyChallenge/btnHard/txtText"));
        Click("Menu_DailyChallenge/btnHard");
        Click("Menu_ConfirmPlayMatch/btnPlay");
        Host.Wait(2f);
        Assert.Equal(typeof(Menu_Lineup), Menu);
        // The hard challenge's opponent overall is 73, and it is kept apart from the campaign's
        // current match.
        Assert.Equal(73, DailyChallengeSystem.currentMatch.opponentOverall);
        Assert.Null(Campaign.currentMatch);
        Assert.False(CC.Campaign.IsCampaignMatch(DailyChallengeSystem.currentMatch));
    }

    [Fact]
    public void Job9_TokensFastTrackSellSwapAndPastSixKinds()
    {
        NewCareer();
        // Nine pack players: players[0] gets one token and players[1] three, so the two token
        // cards start in different states.
        int[] players = CC.Campaign.CreatePack(9, 80, 5, 5).Select(c => c.index).ToArray();
        CC.Campaign.squad.AddPlayerToken(players[0]);
        for (int i = 0; i < 3; i++) CC.Campaign.squad.AddPlayerToken(players[1]);
        Click("Menu_Home/btnSquad");
        // The card with 3/3 is listed first, so card0 is players[1] and card1 is players[0].
        Assert.Equal("3/3", Txt("Menu_Squad/tokenCardParent/card0/txtRequired"));
        Assert.Equal("1/3", Txt("Menu_Squad/tokenCardParent/card1/txtRequired"));

        Click("Menu_Squad/tokenCardParent/card1");
        Assert.Equal(typeof(Menu_FastTrackTokens), Menu);
        Assert.True(int.Parse(Txt("Menu_FastTrackTokens/txtGoldPrice").Replace(",", "")) > 0);
        // players[0] holds 1 of 3 tokens, so 3 - 1 = 2 are offered for purchase.
        Assert.Equal("Buy 2 tokens", Txt("Menu_FastTrackTokens/txtBuyTokens"));
        int sell = int.Parse(Txt("Menu_FastTrackTokens/txtSellPrice").Replace(",", ""));
        Click("Menu_FastTrackTokens/btnSell");
        // The sale changes gold on the server side. CurrencyCheck and the wait bring it into the
        // career before the asserts.
        CC.career.CurrencyCheck(true);
        Host.Wait(0.5f);
        Assert.False(CC.Campaign.squad.GetPlayerTokenDict().ContainsKey(players[0]));
        Assert.Equal(1000 + sell, Gold);

        Assert.Equal(typeof(Menu_Squad), Menu);
        Click("Menu_Squad/tokenCardParent/card0");
        Assert.Equal(typeof(Menu_SwapTokenPlayer), Menu);
        Click("Menu_SwapTokenPlayer/myTeam/cardParent/card10");
        string diffs = Txt("Menu_SwapTokenPlayer/txtOvrDiff") + "/" + Txt("Menu_SwapTokenPlayer/txtOvrBatDiff") + "/" + Txt("Menu_SwapTokenPlayer/txtOvrBowlDiff");
        Key(KeyCode.Escape);
        Click("Menu_Squad/tokenCardParent/card0");
        Click("Menu_SwapTokenPlayer/myTeam/cardParent/card10");
        // Opening the same swap twice must show the same differences, so the comparison does not
        // vary between openings.
        Assert.Equal(diffs, Txt("Menu_SwapTokenPlayer/txtOvrDiff") + "/" + Txt("Menu_SwapTokenPlayer/txtOvrBatDiff") + "/" + Txt("Menu_SwapTokenPlayer/txtOvrBowlDiff"));
        DCricketer weakest = CC.Campaign.squad.GetDCricketers().OrderBy(c => c.GetBattingOvr()).First();
        // The swap price is twice the overall of the squad member with the lowest batting overall.
        // The test expects card10 to be that player, who leaves the squad after the swap.
        Assert.Equal(weakest.GetOvr() * 2 + "", Txt("Menu_SwapTokenPlayer/txtGoldPrice"));
        // "//" would mean all three difference texts were empty.
        Assert.NotEqual("//", diffs);
        Click("Menu_SwapTokenPlayer/btnSwap");
        Assert.True(CC.Campaign.squad.HasCricketer(players[1]));
        Assert.False(CC.Campaign.squad.HasCricketer(weakest));

        // Adds tokens for players[2] through players[8].
        for (int i = 2; i < 9; i++) CC.Campaign.squad.AddPlayerToken(players[i]);
        MenuSystemController.Instance.PopupPlayerToken(DCricketer.GetByIndex(players[8]));
        Host.Wait(0.5f);
        Click("Menu_PlayerTokenUnlocked/card");
        // For this token the popup offers a keep-or-swap decision instead of Continue, and Escape
        // is ignored on it.
        Assert.True(Host.Find(M + "Menu_PlayerTokenUnlocked/panelDecision").activeSelf);
        Assert.False(Host.Find(M + "Menu_PlayerTokenUnlocked/btnContinue").activeSelf);
        Key(KeyCode.Escape);
        Click("Menu_PlayerTokenUnlocked/panelDecision/btnDecisionSwap");
        Click("Menu_PlayerTokenUnlocked/panelSwap/tokenCardsParent/card0");
        Click("Menu_PlayerTokenUnlocked/panelSwap/btnConfirmSwap");
        // After swapping out card0's token, six kinds remain, players[8] among them.
        Assert.Equal(6, CC.Campaign.squad.GetPlayerTokenDict().Count);
        Assert.True(CC.Campaign.squad.GetPlayerTokenDict().ContainsKey(players[8]));
    }

    [Fact]
    public void Job10_FreeAgentPackBoughtRevealedAndRefreshedWithAd()
    {
        NewCareer();
        Click("Menu_Home/btnFreeAgents");
        int price = 0, i;
        // Tries the five packs in turn and keeps the first one costing at most 1,000 gold. Its
        // index i is reused later.
        for (i = 0; i < 5; i++)
        {
            Click("Menu_FreeAgents/pack" + i);
            price = int.Parse(Txt("Menu_FreeAgents/panel_Confirm/txtPackPriceGold").Replace(",", ""));
            if (price <= 1000) break;
            Click("Menu_FreeAgents/panel_Confirm/btnClosePanel");
        }
        Assert.EndsWith(" PACK", Txt("Menu_FreeAgents/panel_Confirm/txtPackHeading"));
        Assert.StartsWith("Contains players with an overall ranging from", Txt("Menu_FreeAgents/panel_Confirm/txtPackDescription"));
        Assert.NotEqual("", Txt("Menu_FreeAgents/panel_Confirm/chanceCard2/txtName"));
        Click("Menu_FreeAgents/panel_Confirm/btnBuyPack");
        Assert.Equal(typeof(Menu_TokenPackOpen), Menu);
        Assert.Equal(1000 - price, Gold);
        // Six seconds let the pack-opening animation finish before a card is clicked.
        Host.Wait(6f);
        Click("Menu_TokenPackOpen/card0");
        Assert.Equal(typeof(Menu_PlayerTokenUnlocked), Menu);
        Assert.Single(CC.Campaign.squad.GetPlayerTokenDict());
        Click("Menu_PlayerTokenUnlocked/card");
        Click("Menu_PlayerTokenUnlocked/btnContinue");
        Assert.Equal(typeof(Menu_TokenPackOpen), Menu);
        int second = int.Parse(Txt("Menu_TokenPackOpen/GoldSecondM/txtGoldPrice").Replace(",", ""));
        Assert.True(second > 0);
        // Sets the server gold to the second card's price plus 5, so revealing it leaves exactly 5
        // gold.
        ServerBalance("GL", second + 5);
        CC.career.CurrencyCheck(true);
        Host.Wait(0.5f);
        Click("Menu_TokenPackOpen/card1");
        Assert.Equal(5, Gold);
        Assert.Equal(2, CC.Campaign.squad.GetPlayerTokenDict().Values.Sum());
        Click("Menu_PlayerTokenUnlocked/card");
        Click("Menu_PlayerTokenUnlocked/btnContinue");
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_FreeAgents), Menu);

        // With no ad video available, Refresh shows a dialog instead of refreshing the packs.
        Supersonic.NoVideoAvailable = true;
        Click("Menu_FreeAgents/btnRefresh");
        Assert.Equal("NO ADS AVAILABLE", Txt("Menu_Dialog/txtHeading"));
        Click("Menu_Dialog/btnOK");
        ServerBalance("GL", 100000);
        CC.career.CurrencyCheck(true);
        // (i + 1) % 5 picks a different pack from the one bought first, wrapping from pack4 to
        // pack0.
        Click("Menu_FreeAgents/pack" + (i + 1) % 5);
        Click("Menu_FreeAgents/panel_Confirm/btnBuyPack");
        // Until the cards are turned, Continue is hidden and Escape does not leave
        // Menu_TokenPackOpen.
        Assert.False(Host.Find(M + "Menu_TokenPackOpen/btnContinue").activeSelf);
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_TokenPackOpen), Menu);
    }

    [Fact]
    public void Job11_GoldShopClaimAddsGoldAndShowsNextTime()
    {
        NewCareer();
        Click("topBar/btnBuyGold");
        Assert.Equal("CLAIM!", Txt("Menu_Packs/btnPackFree/txtWhenHow"));
        Assert.Equal("WATCH AD", Txt("Menu_Packs/btnPackAds/txtWhenHow"));
        Click("Menu_Packs/btnPackFree");
        // The free claim adds 90 gold (1,000 → 1,090). The ad pack adds 25 (1,115) and the premium
        // pack 450 (1,565).
        Assert.Equal("1,090", Txt("topBar/txtGold"));
        Assert.True(Host.Find(M + "Menu_Packs/animCelebrate").activeSelf);
        Click("Menu_Packs/btnPackAds");
        Assert.Equal(1115, Gold);
        Key(KeyCode.Escape);
        Click("topBar/btnBuyGold");
        // The timers count down from the claims made moments ago: just under 4 hours for the free
        // pack and 30 minutes for the ad pack.
        Assert.StartsWith("03:59:", Txt("Menu_Packs/btnPackFree/txtWhenHow"));
        Assert.StartsWith("00:29:", Txt("Menu_Packs/btnPackAds/txtWhenHow"));
        Click("Menu_Packs/btnPackPremium");
        Assert.Equal(1565, Gold);
    }

    [Fact]
    public void Job12_TicketShopBuysPacksAndShowsNextFreeTicket()
    {
        NewCareer();
        Click("topBar/btnBuyTickets");
        Assert.Equal("FULL", Txt("Menu_BuyTickets/txtNextFreeTicket"));
        Assert.Equal("19", Txt("Menu_BuyTickets/btnPackCheap/txtGoldPrice"));
        Click("Menu_BuyTickets/btnPackCheap");
        // The cheap pack costs 19 gold for 5 tickets and may take the count past the 20 cap: 20 +
        // 5 = 25, and gold goes 1,000 - 19 = 981.
        Assert.Equal("25/20", Txt("topBar/txtTickets"));
        Assert.Equal(981, Gold);
        Click("Menu_BuyTickets/btnPackPremium");
        Assert.Equal(35, CC.career.GetTickets());
        ServerBalance("TK", 3);
        CC.career.CurrencyCheck(true);
        Host.Wait(0.5f);
        // Below the cap, a free-ticket countdown of about ten minutes replaces "FULL".
        Assert.Matches(@"^(09|10):\d\d$", Txt("Menu_BuyTickets/txtNextFreeTicket"));
        Click("Menu_BuyTickets/btnPackAds");
        Assert.Equal(4, CC.career.GetTickets());
    }

    [Fact]
    public void Job13_DialogLoadingAndBackKeyOnEveryMenu()
    {
        TestGame.Fresh();
        TestGame.Start("Campaign");
        // Escape does nothing on the first team choice.
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_ChooseTeam), Menu);
        Click("Menu_ChooseTeam/cardsParent/btnSelectTeamPrototype(Clone)");
        Click("Menu_ChooseTeam/btnContinue");
        // Each entry point opens some other menu, and one Escape returns to Menu_Home.
        foreach (string open in new[] { "Menu_Home/btnCampaign", "Menu_Home/btnSquad", "Menu_Home/btnFreeAgents", "Menu_Home/btnDailyChallenge", "topBar/btnBuyGold", "topBar/btnBuyTickets" })
        {
            Click(open);
            Assert.NotEqual(typeof(Menu_Home), Menu);
            Key(KeyCode.Escape);
            Assert.Equal(typeof(Menu_Home), Menu);
        }
        MenuSystemController.Instance.ShowDialog("HEAD", "TEXT");
        Host.Wait(0.5f);
        Assert.Equal("OK", Txt("Menu_Dialog/txtButtonText"));
        Click("Menu_Dialog/btnOK");
        Assert.Equal(typeof(Menu_Home), Menu);
        // Called once with no loading screen open. Home stays current after the later call below.
        PlayFabController.CloseLoadingScreen();
        MenuSystemController.Instance.ShowLoadingServer("WAIT");
        // The server loading screen ignores Escape; only CloseLoadingScreen removes it.
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_LoadingServer), Menu);
        PlayFabController.CloseLoadingScreen();
        Assert.Equal(typeof(Menu_Home), Menu);
        Key(KeyCode.Escape);
        // Escape on Menu_Home leaves for the Menu scene.
        Assert.Equal("Menu", Host.SceneName);
    }

    [Fact]
    public void Job14_DebugKeysOnHome()
    {
        NewCareer();
        // F on Menu_Home opens the season-complete menu and logs a line starting "NEED 55-".
        Key(KeyCode.F);
        Assert.Equal(typeof(Menu_SeasonComplete), Menu);
        Assert.Contains(Host.Log, l => l.StartsWith("NEED 55-"));
        Click("Menu_SeasonComplete/btnContinue");
        Key(KeyCode.W);
        Host.Wait(2f);
        Assert.Equal(typeof(Menu_Lineup), Menu);
        MenuSystemController.Instance.GoToHome();
        // Taken before the second W, which marks this match complete.
        Match first = TournamentData.saveData.GetCurrentMatch();
        Key(KeyCode.W);
        Assert.True(first.isMatchComplete);
    }

    [Fact]
    public void CampaignRules()
    {
        NewCareer();
        Campaign c = CC.Campaign;
        for (int i = 0; i < 12; i++)
        {
            // Two calls for the same season and match give the same opponent and rewards.
            CampaignMatch a = c.GetMatch(2, i), b = c.GetMatch(2, i);
            Assert.Equal((a.opponentOverall, a.rewardGold, a.rewardTokensCount), (b.opponentOverall, b.rewardGold, b.rewardTokensCount));
        }
        // The last match of a season gives 2 tokens, costs 2 tickets and overrides the overs to
        // 10.
        Assert.Equal((2, 2, 10), (c.GetMatch(0, 11).rewardTokensCount, c.GetMatch(0, 11).ticketPrice, c.GetMatch(0, 11).overrideOvers));

        Campaign.currentMatch = c.GetMatch(0, 1);
        // Winning a match that is not the next one leaves seasonMatch at 0.
        c.WonMatch();
        Assert.Equal(0, c.seasonMatch);
        Campaign.currentMatch = c.GetMatch(0, 0);
        c.WonMatch();
        // Winning match 0 twice advances only once. The replay counts as completed and stays
        // playable within the season.
        c.WonMatch();
        Assert.Equal(1, c.seasonMatch);
        Assert.True(c.HasCompletedMatch(c.GetMatch(0, 0)) && c.IsPlayable(c.GetMatch(0, 0)));
        c.seasonMatch = 11;
        Assert.Equal(11 / 12f, c.GetCurrentSeasonProgress());
        Campaign.currentMatch = c.GetMatch(0, 11);
        // Winning the last match starts season 1 at match 0 and sets finishedSeason. The old
        // season's matches are then no longer playable.
        c.WonMatch();
        Assert.Equal((1, 0, true), (c.season, c.seasonMatch, Campaign.finishedSeason));
        Assert.False(c.IsPlayable(c.GetMatch(0, 0)));

        var bronze = c.CreatePack(3, 73, 1, 38);
        Assert.Equal(3, bronze.Count);
        // Each pack card is outside the squad, with an overall between 35 and 74 for these
        // arguments.
        Assert.All(bronze, d => Assert.InRange(d.GetOvr(), 35, 74));
        Assert.DoesNotContain(bronze, d => c.squad.HasCricketer(d));
        int weakest = c.squad.GetDCricketers().Min(d => d.GetOvr());
        // With upgradesOnly, every card beats the squad's lowest overall.
        Assert.All(c.CreatePack(5, 80, 5, 40, upgradesOnly: true), d => Assert.True(d.GetOvr() > weakest));
    }

    [Fact]
    public void MenuStackClosesOpensAgainAndGoesBack()
    {
        NewCareer();
        Click("Menu_Home/btnCampaign");
        // Opening a menu deactivates the one under it.
        Assert.False(Host.Find(M + "Menu_Home").activeSelf);
        Click("Menu_Campaign/gridMatches/prototypeMatchButton(Clone)");
        Assert.Equal(typeof(Menu_ConfirmPlayMatch), Menu);
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_Campaign), Menu);
        // Going back leaves exactly 12 grid buttons, with none added twice.
        Assert.Equal(12, Host.Find(M + "Menu_Campaign/gridMatches").GetComponentsInChildren<UI_MatchGridButton>().Length);
        MenuSystemController.Instance.GoToHome();
        Host.Wait(0.5f);
        Assert.Equal(typeof(Menu_Home), Menu);
        Assert.False(Host.Find(M + "Menu_Campaign").activeSelf);
        Click("Menu_Home/btnCampaign");
        MenuSystemController.Instance.GoToCampaign(true);
        Campaign.finishedSeason = true;
        MenuSystemController.Instance.ReloadScreen();
        // With finishedSeason set, ReloadScreen shows the season-complete menu. Escape from it
        // goes to the campaign and clears the flag.
        Assert.Equal(typeof(Menu_SeasonComplete), Menu);
        Key(KeyCode.Escape);
        Assert.Equal(typeof(Menu_Campaign), Menu);
        Assert.False(Campaign.finishedSeason);
    }
}
