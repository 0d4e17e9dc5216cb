using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AS
{
    /// <summary>
    /// The player's campaign: the squad, the season and its next match, and rewards not yet given.
    /// Saved inside the Career as JSON, so its state is public fields; the statics hold the match in
    /// play and its teams.
    /// </summary>
    [Serializable]
    public class Campaign
    {
        /// <summary>
        /// Matches in a season.
        /// </summary>
        public const int MATCHES = 12;

        public static CampaignMatch currentMatch;
        public static bool finishedSeason;
        /// <summary>
        /// Set once StartMatch has set myTeam and theirTeam.
        /// </summary>
        public static bool setTeams;
        public static TournamentTeam myTeam, theirTeam;
        public static Team theirTeamTeam;

        public delegate void SquadChanged(Team team);
        /// <summary>
        /// Raised with the rebuilt team whenever the loaded campaign's squad changes.
        /// </summary>
        public static event SquadChanged OnSquadChanged;

        /// <summary>
        /// The team chosen at the start: its name, logo and kit go with the squad.
        /// </summary>
        public int teamID;
        public Squad squad = new Squad();
        /// <summary>
        /// Season from 0, and the index of its next match (0 to 11).
        /// </summary>
        public int season;
        public int seasonMatch;
        public List<Reward> pendingRewards = new List<Reward>();

        Team team;

        /// <summary>
        /// The campaign whose squad changes are passed on.
        /// </summary>
        static Campaign loaded;

        /// <summary>
        /// For loading; LoadCampaignData then makes the rest.
        /// </summary>
        public Campaign()
        {
        }

        /// <summary>
        /// A new campaign whose squad is the players of that team.
        /// </summary>
        public Campaign(bool setup, int teamID)
        {
            this.teamID = teamID;
            if (setup)
            {
                squad.AddDCricketers(MasterList.GetTeam(teamID).info.GetDCricketers());
            }
        }

        /// <summary>
        /// Makes what is not saved: from now on this squad's changes are passed on as OnSquadChanged.
        /// The team itself is built on first use.
        /// </summary>
        public void LoadCampaignData()
        {
            loaded = this;
            Squad.OnSquadChanged -= RaiseSquadChanged;
            Squad.OnSquadChanged += RaiseSquadChanged;
        }

        static void RaiseSquadChanged()
        {
            if (OnSquadChanged != null)
            {
                OnSquadChanged(loaded.GetTeam());
            }
        }

        #region TEAM

        /// <summary>
        /// The player's team: a copy of the chosen team filled with the squad's players. Made once in a
        /// scene, refilled on every call.
        /// </summary>
        public Team GetTeam()
        {
            if (team == null)
            {
                team = UnityEngine.Object.Instantiate(MasterList.GetTeam(teamID));
            }
            team.LoadPlayerIDs(new List<int>(squad.players));
            team.Load(true);
            return team;
        }

        /// <summary>
        /// A throw-away copy of a team (the caller destroys it): its own cricketer list, holding the same
        /// Cricketer objects.
        /// </summary>
        public Team GetDuplicateTeam(Team original)
        {
            Team copy = UnityEngine.Object.Instantiate(original);
            copy.info = new TeamInfo() { ID = original.info.ID, name = original.info.name, cost = original.info.cost, keeperID = original.info.keeperID, cricketers = new List<Cricketer>(original.info.cricketers) };
            return copy;
        }

        public int GetOverall()
        {
            return GetTeam().info.GetOvr();
        }

        public int GetOverallBat()
        {
            return GetTeam().info.GetBatOvr();
        }

        public int GetOverallBowl()
        {
            return GetTeam().info.GetBowlOvr();
        }

        #endregion

        #region MATCHES

        /// <summary>
        /// Match index (0 to 11) of a season, the same on every call as its chance is seeded by season and
        /// index. Opponent (60 to 73 in the first season, 3 more each season, 95 at most) and gold rise
        /// through the season and from season to season, and so does the difficulty; about one match in
        /// three gives a player token, the last of a season two, over 10 overs for two tickets.
        /// </summary>
        public CampaignMatch GetMatch(int season, int index)
        {
            System.Random rnd = new System.Random(season * MATCHES + index + 1);
            bool last = index == MATCHES - 1;
            CampaignMatch cm = new CampaignMatch();
            cm.season = season;
            cm.index = index;
            cm.opponentOverall = Mathf.Min(95, 60 + 3 * season + index + rnd.Next(0, 3));
            cm.rewardGold = 30 + 10 * season + 5 * index + 5 * rnd.Next(0, 3);
            cm.rewardTokensCount = last ? 2 : (rnd.Next(0, 3) == 0 ? 1 : 0);
            cm.ticketPrice = last ? 2 : 1;
            cm.overrideOvers = last ? 10 : 5;
            cm.overrideDifficulty = (season == 0 ? Match.DifficultyMode.Amateur : season < 3 ? Match.DifficultyMode.Professional : Match.DifficultyMode.Legend).ToString();
            return cm;
        }

        public CampaignMatch GetNextMatch()
        {
            return GetMatch(season, seasonMatch);
        }

        /// <summary>
        /// Daily challenges are -1, -1.
        /// </summary>
        public bool IsCampaignMatch(CampaignMatch cm)
        {
            return cm.season >= 0 && cm.index >= 0;
        }

        public bool HasCompletedMatch(CampaignMatch cm)
        {
            return IsCampaignMatch(cm) && (cm.season < season || (cm.season == season && cm.index < seasonMatch));
        }

        /// <summary>
        /// The next match and the ones already won in this season; earlier seasons are closed.
        /// </summary>
        public bool IsPlayable(CampaignMatch cm)
        {
            return cm.season == season && cm.index <= seasonMatch;
        }

        public bool HasEnoughOverallToPlayMatch(CampaignMatch cm)
        {
            return GetOverall() >= cm.opponentOverall;
        }

        /// <summary>
        /// 0 at the start of a season, 0.5 after six matches.
        /// </summary>
        public float GetCurrentSeasonProgress()
        {
            return seasonMatch / (float)MATCHES;
        }

        /// <summary>
        /// After a win of currentMatch: when it was the next match, moves on; after the twelfth the
        /// season rises and finishedSeason is set for the season-complete popup.
        /// </summary>
        public void WonMatch()
        {
            if (currentMatch.season == season && currentMatch.index == seasonMatch)
            {
                seasonMatch++;
                if (seasonMatch == MATCHES)
                {
                    seasonMatch = 0;
                    season++;
                    finishedSeason = true;
                }
            }
        }

        /// <summary>
        /// Builds the opponent near targetOvr from the roster (a team with a keeper, five batters and five
        /// bowlers, drawn a little under the target, under the name and kit of another "Campaign" league
        /// team), or takes team overrideOpponent as it is. Sets both sides and makes the match the one of
        /// TournamentData (a one-match tournament whose teams come from myTeam and theirTeam) and MatchData,
        /// for the match scene and for MenuSystemController.AM_Continue afterwards.
        /// </summary>
        public void StartMatch(int targetOvr, int overs, int overrideOpponent, string overrideDifficulty, int players, bool notInSquad)
        {
            if (overrideOpponent >= 0)
            {
                theirTeamTeam = MasterList.GetTeam(overrideOpponent);
            }
            else
            {
                List<Team> others = MasterList.masterList.GetLeagueFromName("Campaign").teams.FindAll(t => t.info.ID != teamID);
                theirTeamTeam = UnityEngine.Object.Instantiate(others[UnityEngine.Random.Range(0, others.Count)]);
                theirTeamTeam.LoadPlayerIDs(CreatePack(players, targetOvr, 3, 8, "All", 1, false, false, 5, 5, 0, notInSquad).ConvertAll(c => c.index));
                theirTeamTeam.Load(true);
            }

            myTeam = new TournamentTeam(GetTeam());
            theirTeam = new TournamentTeam(theirTeamTeam);
            setTeams = true;

            Match match = new Match() { chasing = myTeam, defending = theirTeam, tournamentName = "Campaign", overs = overs, oversUnchangeable = true };
            if (overrideDifficulty != null)
            {
                match.difficulty = (Match.DifficultyMode)Enum.Parse(typeof(Match.DifficultyMode), overrideDifficulty);
                match.setDifficultyUnchangeable = true;
            }

            TournamentPool pool = new TournamentPool() { name = "Campaign", myTeam = myTeam.team, difficulty = match.difficulty, difficultyChangeable = overrideDifficulty == null, difficultyUnchangeable = overrideDifficulty != null, overs = overs, chooseTeamsFromNextMatchOnly = true };
            pool.teams.Add(myTeam);
            pool.teams.Add(theirTeam);
            pool.groups.Add(new Group() { name = "Campaign" });
            pool.groups[0].matches.Add(match);

            TournamentData.saveData = new TournamentSaveData() { tournament = pool };
            MatchData.match = match;
            PlayerData.currentTournamentType = PlayerData.TournamentType.Tournament;
        }

        public void GoToMatchScene()
        {
            SceneManager.LoadScene("Game");
        }

        #endregion

        #region REWARDS

        public void AddPendingReward(Reward reward)
        {
            pendingRewards.Add(reward);
        }

        public List<Reward> GetPendingRewards()
        {
            return pendingRewards;
        }

        public void RemovePendingRewards()
        {
            pendingRewards.Clear();
        }

        #endregion

        #region PACKS

        /// <summary>
        /// Draws count different cricketers of the country ("All" for any) from the roster, with an
        /// overall from targetOvr - below up to, not including, targetOvr + above: first the keepers,
        /// batters, bowlers and all-rounders asked for, then any. notTokens leaves out those held as
        /// tokens, upgradesOnly keeps those better than the squad's weakest, notInSquad leaves out the
        /// squad's own. Where too few fit, the range reaches 5 lower at a time.
        /// For example (3, 73, 1, 38) gives three from 35 to 73, the range of a bronze pack.
        /// </summary>
        public List<DCricketer> CreatePack(int count, int targetOvr, int above, int below, string country = "All", int keepers = 0, bool notTokens = false, bool upgradesOnly = false, int batters = 0, int bowlers = 0, int allRounders = 0, bool notInSquad = true)
        {
            List<int> taken = new List<int>();
            if (notInSquad)
            {
                taken.AddRange(squad.players);
                taken.AddRange(squad.bench);
            }
            if (notTokens)
            {
                taken.AddRange(squad.GetPlayerTokenDict().Keys);
            }

            int min = targetOvr - below;
            if (upgradesOnly)
            {
                min = Mathf.Max(min, squad.GetDCricketers().Min(c => c.GetOvr()) + 1);
            }

            List<DCricketer> pack = new List<DCricketer>();
            Draw(pack, keepers, count, min, targetOvr + above, country, taken, DCricketer.eAttribute.Keeper);
            Draw(pack, batters, count, min, targetOvr + above, country, taken, DCricketer.eAttribute.Batter);
            Draw(pack, bowlers, count, min, targetOvr + above, country, taken, DCricketer.eAttribute.Bowler);
            Draw(pack, allRounders, count, min, targetOvr + above, country, taken, DCricketer.eAttribute.Batter, DCricketer.eAttribute.Bowler);
            Draw(pack, count, count, min, targetOvr + above, country, taken);
            return pack;
        }

        /// <summary>
        /// Adds up to amount random cricketers (the pack holding at most count) with the roles, not taken.
        /// </summary>
        void Draw(List<DCricketer> pack, int amount, int count, int min, int max, string country, List<int> taken, params DCricketer.eAttribute[] roles)
        {
            amount = Mathf.Min(amount, count - pack.Count);
            for (int low = min; amount > 0 && low > 0; low -= 5)
            {
                List<AttributeStruct> atts = new List<AttributeStruct>() {
                    new AttributeStruct() { attribute = DCricketer.eAttribute.OverallGreaterEqual, value = low },
                    new AttributeStruct() { attribute = DCricketer.eAttribute.OverallLess, value = max },
                    new AttributeStruct() { attribute = DCricketer.eAttribute.Country, valueString = country },
                    new AttributeStruct() { attribute = DCricketer.eAttribute.NotDuplicate, valueObject = taken } };
                foreach (DCricketer.eAttribute role in roles)
                {
                    atts.Add(new AttributeStruct() { attribute = role });
                }

                List<DCricketer> pool = DCricketer.GetDCricketersByAttributes(atts);
                for (; amount > 0 && pool.Count > 0; amount--)
                {
                    DCricketer c = pool[UnityEngine.Random.Range(0, pool.Count)];
                    pool.Remove(c);
                    pack.Add(c);
                    taken.Add(c.index);
                }
            }
        }

        #endregion
    }
}
