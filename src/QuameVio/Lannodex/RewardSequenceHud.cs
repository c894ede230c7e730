using System;
using UnityEngine;

namespace QuameVio.Lannodex
{
    /// <summary>
    /// Shows the rewards of a purchase or gift on the Collection screen, one after the other.
    /// </summary>
    public class RewardSequenceHud : MonoBehaviour
    {
        /// <summary>
        /// The plain popup has no animation to play, so animate changes nothing here.
        /// </summary>
        public void PopRewards(RewardData rewards, RewardSequenceType sequenceType, Action onComplete, bool animate)
        {
            foreach (var booster in rewards.boosters)
            {
                Debug.Log("Reward popup (" + sequenceType + "): " + booster.type + " x" + booster.amount);
            }

            if (onComplete != null)
                onComplete();
        }
    }
}
