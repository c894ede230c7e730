namespace QuameVio.Lannodex
{
    /// <summary>
    /// Where granted coins come from.
    /// </summary>
    public enum CoinEffector
    {
        GIFTIAM,
        GIFTFBCONNECT
    }
}
