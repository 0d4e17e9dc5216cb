/*
 * Pairs a reward type with its value as plain serializable data.
 */
using System;
using UnityEngine;

namespace AS
{
    [Serializable]
    public class Reward
    {
        public RewardType rewardType;
        public int value;

        public enum RewardType { Gold, Ticket, PlayerToken }
    }
}
