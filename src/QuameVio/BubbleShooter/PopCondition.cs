/*
 * Records what popped a bubble; Unknown is the zero default.
 */
namespace QuameVio.BubbleShooter
{
    public enum PopCondition
    {
        Unknown,
        Match,
        Destroyed
    }
}
