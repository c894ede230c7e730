/*
 * The booster kinds a reward names; granted coins show as CoinsSingle.
 */
namespace QuameVio.Lannodex
{
    public enum BoosterType
    {
        CoinsSingle,
        ExtraHearts,
        UnlimitedHearts,
        Aimline,
        SuperFill,
        RainbowBubble,
        QueueExtend,
        MoreBubbles
    }
}
