/*
 * Holds shared static state: a gold reward of 50 and the current match.
 */
using UnityEngine;

namespace AS
{
    public class DailyChallengeSystem
    {
        internal static int goldReward = 50;
        public static CampaignMatch currentMatch;
        public DailyChallengeSystem()
        {
        }

    }
}
