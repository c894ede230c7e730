namespace QuameVio.Lannodex
{
    /// <summary>
    /// What a reward sequence is shown for.
    /// </summary>
    public enum RewardSequenceType
    {
        IAP
    }
}
