namespace QuameVio.Lannodex
{
    /// <summary>
    /// A booster and how many of it a reward gives; the title and description are optional texts to show with it.
    /// </summary>
    public class BoosterTouple
    {
        public BoosterType type;
        public int amount;
        public string title;
        public string description;

        public BoosterTouple(BoosterType type, int amount, string title = null, string description = null)
        {
            this.type = type;
            this.amount = amount;
            this.title = title;
            this.description = description;
        }
    }
}
