using System.Collections.Generic;

namespace QuameVio.Lannodex
{
    /// <summary>
    /// The boosters, coins among them, that one reward gives.
    /// </summary>
    public class RewardData
    {
        public List<BoosterTouple> boosters = new List<BoosterTouple>();
    }
}
