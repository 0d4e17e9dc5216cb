using System;

namespace AS
{
    /// <summary>
    /// A match to play: a campaign match (season and index from 0) or a daily challenge (-1, -1), with
    /// the opponent's overall, the rewards, the ticket price and what the match fixes.
    /// </summary>
    [Serializable]
    public class CampaignMatch
    {
        public int season;
        public int index;
        public int opponentOverall;
        public int rewardGold;
        public int rewardTokensCount;
        public int ticketPrice = 1;

        /// <summary>
        /// The overs of the match, and a Match.DifficultyMode name or null to leave the choice to the
        /// player.
        /// </summary>
        public int overrideOvers = 5;
        public string overrideDifficulty;
        public int targetScore;

        /// <summary>
        /// 1250 shows as "1,250".
        /// </summary>
        public string GetGoldString()
        {
            return rewardGold.ToString("n0");
        }

        /// <summary>
        /// 2 tokens show as "x2".
        /// </summary>
        public string GetTokenString()
        {
            return "x" + rewardTokensCount;
        }
    }
}
