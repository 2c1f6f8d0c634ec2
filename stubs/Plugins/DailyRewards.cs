/*
 * A small working replacement for the daily-rewards plug-in: a list of rewards, one a day, and the
 * claim that the reward panel's button calls, which tells every listener of onClaimPrize which
 * day was claimed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NiobiumStudios
{
    [Serializable]
    public class Reward
    {
        public string unit;
        public int reward;
    }

    public class DailyRewards : MonoBehaviour
    {
        public static DailyRewards instance;
        public List<Reward> rewards = new List<Reward>();
        public Action<int> onClaimPrize;

        void Awake()
        {
            instance = this;
        }

        /// <summary>The reward of <paramref name="day"/>, counted from 1.</summary>
        public Reward GetReward(int day) => rewards[day - 1];

        public void ClaimPrize(int day)
        {
            onClaimPrize?.Invoke(day);
        }
    }
}
