/*
 * Declares a colour mask paired with a float weight, and a serializable record of level settings.
 * These settings are a super type and colour held as strings, two required counts held as shorts,
 * a location string and an array of boss counter-attack settings.
 */
namespace QuameVio.BubbleShooter
{
    using System;    

	public struct ColorWeight
	{
		public BubbleColorMask color;
		public float weight;

		public ColorWeight(BubbleColorMask color, float weight)
		{
			this.color = color;
			this.weight = weight;
		}

	}
	
    [Serializable]
    public class LannodexLevelData
    {
        [JetBrains.Annotations.PublicAPI]
        public string SuperType;

        [JetBrains.Annotations.PublicAPI]
        public string SuperColor;

        [JetBrains.Annotations.PublicAPI]
        public short SuperBubblesRequired;

        [JetBrains.Annotations.PublicAPI]
        public short FreezeBallsRequired;

        [JetBrains.Annotations.PublicAPI]
        public string Location;

        /// <summary>
        /// Starts as an empty array rather than null, so a level with no counter-attacks still has
        /// a usable array.
        /// </summary>
        [JetBrains.Annotations.PublicAPI]
        public CounterAttackSetting[] BossCounterAttacks = new CounterAttackSetting[0];
    }
}
