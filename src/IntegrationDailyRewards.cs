/*
 * Adds the coin value of a claimed daily reward to a running total in PlayerPrefs, listening for
 * claims only while this component is enabled.
 */
using UnityEngine;
using NiobiumStudios;

public class IntegrationDailyRewards : MonoBehaviour
{
    #region Monobehaviour Functions
    void OnEnable()
    {
        // Pairing this with the removal in OnDisable means a disabled component gets no claims,
        // and re-enabling does not add the handler twice.
        DailyRewards.instance.onClaimPrize += OnClaimPrizeDailyRewards;
    }

    void OnDisable()
    {
        DailyRewards.instance.onClaimPrize -= OnClaimPrizeDailyRewards;
    }
    #endregion

    #region Functions
    public void OnClaimPrizeDailyRewards(int day)
    {
        Reward reward = DailyRewards.instance.GetReward(day);
        int Totalcoins = PlayerPrefs.GetInt("MY_REWARD_KEY", 0);
        // Example: a stored total of 50 and a reward of 20 save 70; a missing key starts from 0.
        Totalcoins = Totalcoins + reward.reward;
        PlayerPrefs.SetInt("MY_REWARD_KEY", Totalcoins);
        PlayerPrefs.Save();
    }
    #endregion
}
