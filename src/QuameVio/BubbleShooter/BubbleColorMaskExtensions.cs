#region

using System;
using System.Collections.Generic;

#endregion

namespace QuameVio.BubbleShooter
{
	public static class BubbleColorMaskExtensions
	{
		/// <summary>
		/// Filled on first GetValues call and then shared, so writing into the returned array
		/// changes every later result.
		/// </summary>
		private static Array s_enumCache;

		/// <summary>
		///     Checks if <paramref name="color" /> is in the BubbleColorMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <param name="color"></param>
		/// <returns></returns>
		public static bool IsColor(this BubbleColorMask thisMask, BubbleColorMask color)
		{
			// True only when every bit of color is set, so a multi-bit color needs all of its
			// bits; a zero color always matches.
			return (thisMask & color) == color;
		}

		/// <summary>
		///     Checks if <paramref name="color" /> is in the BubbleColorMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <param name="color"></param>
		/// <returns></returns>
		public static bool IsColor(this BubbleColorMask thisMask, int color)
		{
			return ((int) thisMask & color) == color;
		}

		/// <summary>
		///     Checks if at least one color in <paramref name="colors" /> is in the BubbleColorMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <param name="colors"></param>
		/// <returns></returns>
		public static bool HasAtLeastOneColor(this BubbleColorMask thisMask, BubbleColorMask colors)
		{
			// True on any overlap, unlike IsColor which needs every bit.
			return (thisMask & colors) != 0;
		}

		/// <summary>
		///     Returns true if any color besides colorless is in the BubbleColorMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <returns></returns>
		public static bool HasColor(this BubbleColorMask thisMask)
		{
			return thisMask != 0;
		}

		/// <summary>
		///     Removes colorToRemove from thisMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <param name="colorToRemove"></param>
		/// <returns></returns>
		public static BubbleColorMask RemoveColor(this BubbleColorMask thisMask, BubbleColorMask colorToRemove)
		{
			thisMask = thisMask & ~colorToRemove;
			return thisMask;
		}

		/// <summary>
		///     Returns the number of colors in thisMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <returns></returns>
		public static int GetLength(this BubbleColorMask thisMask)
		{
			var currentBit = thisMask;
			var length = 0;

			// Each pass clears the lowest set bit, so the pass count equals the bit count; e.g.
			// 0b1010 -> 0b1000 -> 0 gives 2.
			while (currentBit > 0)
			{
				currentBit &= (currentBit - 1);
				length++;
			}

			return length;
		}

		/// <summary>
		///     Returns true if more than one color bit is in thisMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <returns></returns>
		public static bool HasMultipleColors(this BubbleColorMask thisMask)
		{
			return thisMask != 0 && !thisMask.IsPowerOfTwo();
		}

		/// <summary>
		///     Returns true if only one color bit is in thisMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <returns></returns>
		public static bool IsSingleColor(this BubbleColorMask thisMask)
		{
			return thisMask != 0 && thisMask.IsPowerOfTwo();
		}

		/// <summary>
		///     Returns true if all colors/possible mask bits are in thisMask
		/// </summary>
		/// <param name="thisMask"></param>
		/// <returns></returns>
		public static bool IsEverything(this BubbleColorMask thisMask)
		{
			var everything = BubbleColorMask.colorless;
			var bubbleColors = GetValues();

			// Everything is the OR of every declared enum value, so the mask must equal that union
			// exactly.
			foreach (BubbleColorMask thisColor in bubbleColors)
			{
				everything |= thisColor;
			}

			return thisMask == everything;
		}

		/// <summary>
		///     Cached version of System.Enum.GetValues();
		/// </summary>
		/// <returns></returns>
		public static Array GetValues()
		{
			return s_enumCache ?? (s_enumCache = Enum.GetValues(typeof(BubbleColorMask)));
		}

		/// <summary>
		///     Returns true if the values in this BubbleColorMask are only power's of two. E.g,.
		///     2, 4, 16, 256, etc.
		/// </summary>
		/// <param name="thisMask"></param>
		/// <returns></returns>
		public static bool IsPowerOfTwo(this BubbleColorMask thisMask)
		{
			// x & (x - 1) clears the lowest set bit, leaving zero only when one bit was set; e.g.
			// 4 & 3 = 0 but 6 & 5 = 4.
			return thisMask != 0 && ((int) thisMask & ((int) thisMask - 1)) == 0;
		}

		/// <summary>
		/// Only the six named colours are checked, and they come back in this fixed order whatever
		/// their bit values; other bits are dropped and an empty mask gives an empty array.
		/// </summary>
		public static BubbleColorMask[] Split(this BubbleColorMask maskToSplit)
		{
			List<BubbleColorMask> colorList = new List<BubbleColorMask>();

			if ((maskToSplit & BubbleColorMask.blue) != 0)
			{
				colorList.Add(BubbleColorMask.blue);
			}

			if ((maskToSplit & BubbleColorMask.green) != 0)
			{
				colorList.Add(BubbleColorMask.green);
			}

			if ((maskToSplit & BubbleColorMask.purple) != 0)
			{
				colorList.Add(BubbleColorMask.purple);
			}

			if ((maskToSplit & BubbleColorMask.red) != 0)
			{
				colorList.Add(BubbleColorMask.red);
			}

			if ((maskToSplit & BubbleColorMask.teal) != 0)
			{
				colorList.Add(BubbleColorMask.teal);
			}

			if ((maskToSplit & BubbleColorMask.yellow) != 0)
			{
				colorList.Add(BubbleColorMask.yellow);
			}

			return colorList.ToArray();
		}

		public static IEnumerable<BubbleColorMask> GetEnumerable(this BubbleColorMask thisMask)
		{
			// Returns the shared enumerable, so see BubbleColorMaskEnumerable about reuse.
			return BubbleColorMaskEnumerable.GetInstance(thisMask);
		}
	}

	/// <summary>
	/// One shared instance holds the mask in a static field, so calling GetInstance again before an
	/// earlier result is enumerated changes what that result yields.
	/// </summary>
	public class BubbleColorMaskEnumerable : System.Collections.Generic.IEnumerable<BubbleColorMask>
	{
		private BubbleColorMaskEnumerable()
		{
		}

		private static readonly BubbleColorMaskEnumerable instance = new BubbleColorMaskEnumerable();
		private static BubbleColorMask s_bubbleColorMask;

		public static BubbleColorMaskEnumerable GetInstance(BubbleColorMask mask)
		{
			s_bubbleColorMask = mask;
			return instance;
		}

		public System.Collections.Generic.IEnumerator<BubbleColorMask> GetEnumerator()
		{
			// Iterator body runs on the first MoveNext, so the mask is read then. Bits are walked
			// upward until length colours are found; e.g. 0b0110 yields 2 then 4.
			var length = s_bubbleColorMask.GetLength();

			for (int color = 0b0000_00_01, i = 0;
				i < length;
				color <<= 1)
			{
				if (s_bubbleColorMask.IsColor(color))
				{
					yield return (BubbleColorMask) color;
					i++;
				}
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
