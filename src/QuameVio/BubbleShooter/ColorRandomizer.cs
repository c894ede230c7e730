/*
 * Chooses bubble colours at random using six per-colour weights that can be edited and serialized
 * in Unity. Changing any setting through its property raises a matching event, but only when the
 * value actually changes. GetRandomColor makes a weighted draw. In RandomMethod.once mode it keeps
 * returning the same colour until ResetActiveRandomBubble clears it. The two complement methods
 * draw a second colour from the weights after excluding that first colour, and they only run in
 * once mode. ColorWeightPair pairs a colour with a weight and uses the same change-only event
 * pattern.
 */
#region

using System;
using UnityEngine;
using System.Collections.Generic;

#endregion

namespace QuameVio.BubbleShooter
{
	[Serializable]
	public class ColorRandomizer
	{
		[SerializeField]
		private RandomType m_randomType;

		[SerializeField]
		private RandomMethod m_randomMethod;

		/// <summary>
		/// These weights are relative and are not normalised: each colour's chance is its weight
		/// divided by the sum of all six.
		/// </summary>
		[SerializeField]
		float m_blueRandomWeight;

		[SerializeField]
		float m_redRandomWeight;

		[SerializeField]
		float m_yellowRandomWeight;

		[SerializeField]
		float m_greenRandomWeight;

		[SerializeField]
		float m_purpleRandomWeight;

		[SerializeField]
		float m_tealRandomWeight;

		/// <summary>
		///  Invokes RandomTypeChangedEvent only when the value is modified
		/// </summary>
		public RandomType randomType
		{
			get { return m_randomType; }
			set
			{
				RandomType oldValue = m_randomType;
				m_randomType = value;

				// The old value is captured before assigning, so listeners fire only on a real
				// change. Setting the same value again raises nothing.
				if (oldValue != m_randomType)
				{
					RandomTypeChangedEvent?.Invoke(m_randomType);
				}
			}
		}

		/// <summary>
		/// Invokes RandomMethodChangedEvent only when the value is modified
		/// </summary>
		public RandomMethod randomMethod
		{
			get { return m_randomMethod; }
			set
			{
				RandomMethod oldValue = m_randomMethod;
				m_randomMethod = value;
				if (oldValue != m_randomMethod)
				{
					RandomMethodChangedEvent?.Invoke(m_randomMethod);
				}
			}
		}

		/// <summary>
		/// Invokes BlueRandomWeightChangedEvent only when the value is modified
		/// </summary>
		public float blueRandomWeight
		{
			get { return m_blueRandomWeight; }
			set
			{
				float oldValue = m_blueRandomWeight;
				m_blueRandomWeight = value;
				if (oldValue != m_blueRandomWeight)
				{
					BlueRandomWeightChangedEvent?.Invoke(m_blueRandomWeight);
				}
			}
		}

		/// <summary>
		/// Invokes RedRandomWeightChangedEvent only when the value is modified
		/// </summary>
		public float redRandomWeight
		{
			get { return m_redRandomWeight; }
			set
			{
				float oldValue = m_redRandomWeight;
				m_redRandomWeight = value;
				if (oldValue != m_redRandomWeight)
				{
					RedRandomWeightChangedEvent?.Invoke(m_redRandomWeight);
				}
			}
		}

		/// <summary>
		/// Invokes GreenRandomWeightChangedEvent only when the value is modified
		/// </summary>
		public float greenRandomWeight
		{
			get { return m_greenRandomWeight; }
			set
			{
				float oldValue = m_greenRandomWeight;
				m_greenRandomWeight = value;
				if (oldValue != m_greenRandomWeight)
				{
					GreenRandomWeightChangedEvent?.Invoke(m_greenRandomWeight);
				}
			}
		}

		/// <summary>
		/// Invokes YellowRandomWeightChangedEvent only when the value is modified
		/// </summary>
		public float yellowRandomWeight
		{
			get { return m_yellowRandomWeight; }
			set
			{
				float oldValue = m_yellowRandomWeight;
				m_yellowRandomWeight = value;
				if (oldValue != m_yellowRandomWeight)
				{
					YellowRandomWeightChangedEvent?.Invoke(m_yellowRandomWeight);
				}
			}
		}

		/// <summary>
		/// Invokes PurpleRandomWeightChangedEvent only when the value is modified
		/// </summary>
		public float purpleRandomWeight
		{
			get { return m_purpleRandomWeight; }
			set
			{
				float oldValue = m_purpleRandomWeight;
				m_purpleRandomWeight = value;
				if (oldValue != m_purpleRandomWeight)
				{
					PurpleRandomWeightChangedEvent?.Invoke(m_purpleRandomWeight);
				}
			}
		}

		/// <summary>
		/// Invokes TealRandomWeightChangedEvent only when the value is modified
		/// </summary>
		public float tealRandomWeight
		{
			get { return m_tealRandomWeight; }
			set
			{
				float oldValue = m_tealRandomWeight;
				m_tealRandomWeight = value;
				if (oldValue != m_tealRandomWeight)
				{
					TealRandomWeightChangedEvent?.Invoke(m_tealRandomWeight);
				}
			}
		}

		/// <summary>
		/// Assigns through the properties, but a fresh instance has no subscribers yet, so no
		/// change events reach anyone during construction.
		/// </summary>
		public ColorRandomizer(RandomType randomType, RandomMethod randomMethod, float blueRandomWeight,
			float redRandomWeight, float greenRandomWeight, float yellowRandomWeight, float purpleRandomWeight,
			float tealRandomWeight)
		{
			this.randomType = randomType;
			this.randomMethod = randomMethod;
			this.blueRandomWeight = blueRandomWeight;
			this.redRandomWeight = redRandomWeight;
			this.greenRandomWeight = greenRandomWeight;
			this.yellowRandomWeight = yellowRandomWeight;
			this.purpleRandomWeight = purpleRandomWeight;
			this.tealRandomWeight = tealRandomWeight;
		}

		public event Action<RandomType> RandomTypeChangedEvent;
		public event Action<RandomMethod> RandomMethodChangedEvent;
		public event Action<float> BlueRandomWeightChangedEvent;
		public event Action<float> RedRandomWeightChangedEvent;
		public event Action<float> GreenRandomWeightChangedEvent;
		public event Action<float> YellowRandomWeightChangedEvent;
		public event Action<float> PurpleRandomWeightChangedEvent;
		public event Action<float> TealRandomWeightChangedEvent;

		/// <summary>
		/// Holds the last colour drawn. In once mode it is reused by GetRandomColor and serves as
		/// the colour the complement methods exclude. randomBubbleComplement caches
		/// GetRandomComplementOnce's result. Only ResetActiveRandomBubble clears both.
		/// </summary>
		private BubbleColorMask? randomBubble = null;
		private BubbleColorMask? randomBubbleComplement = null;

		public BubbleColorMask GetRandomColor()
		{
			// In once mode, a colour that has already been drawn is returned with no new draw.
			if (randomMethod == RandomMethod.once && randomBubble.HasValue)
			{
				return randomBubble.Value;
			}

			// The list order sets which colour owns each slice of the range in the walk below.
			var colorWeights = new List<ColorWeight>
			{
				new ColorWeight(BubbleColorMask.blue, blueRandomWeight),
				new ColorWeight(BubbleColorMask.red, redRandomWeight),
				new ColorWeight(BubbleColorMask.green, greenRandomWeight),
				new ColorWeight(BubbleColorMask.yellow, yellowRandomWeight),
				new ColorWeight(BubbleColorMask.purple, purpleRandomWeight),
				new ColorWeight(BubbleColorMask.teal, tealRandomWeight)
			};

			var totalWeight = 0f;
			for (int i = 0; i < colorWeights.Count; i++)
			{
				totalWeight += colorWeights[i].weight;
			}

			// Weighted pick: draw a number in the total range, then walk the list, subtracting
			// each weight until the number falls inside one. Example: blue 1, red 3, others 0,
			// total 4. A draw of 2.5 skips blue (2.5 is not below 1, leaving 1.5) and then picks
			// red, because 1.5 is below 3.
			var rand = UnityEngine.Random.Range(0, totalWeight);
			// Cleared before the walk, so if no colour matches, the cache stays empty and a later
			// once-mode call draws again instead of reusing a stale colour.
			randomBubble = null;

			for (int i = 0; i < colorWeights.Count; i++)
			{
				if (rand < colorWeights[i].weight)
				{
					randomBubble = colorWeights[i].color;
					break;
				}

				rand -= colorWeights[i].weight;
			}

			// Colorless when every weight is zero and no colour is chosen.
			return randomBubble ?? BubbleColorMask.colorless;
		}

		/// <summary>
		/// Returns the same second colour on every call until ResetActiveRandomBubble, drawing the
		/// first colour too if none has been drawn yet. Outside once mode it logs an error and
		/// returns colorless.
		/// </summary>
		public BubbleColorMask GetRandomComplementOnce()
		{
			if (randomMethod != RandomMethod.once)
			{
				LogIt.Error(nameof(ColorRandomizer),
					"GetRandomComplement only works if randomMethod is equal to RandomMethod.once.");
				return BubbleColorMask.colorless;
			}

			if (!randomBubble.HasValue)
				randomBubble = GetRandomColor();

			if (randomBubbleComplement.HasValue)
				return randomBubbleComplement.Value;

			var colorWeights = new List<ColorWeight>
			{
				new ColorWeight(BubbleColorMask.blue, blueRandomWeight),
				new ColorWeight(BubbleColorMask.red, redRandomWeight),
				new ColorWeight(BubbleColorMask.green, greenRandomWeight),
				new ColorWeight(BubbleColorMask.yellow, yellowRandomWeight),
				new ColorWeight(BubbleColorMask.purple, purpleRandomWeight),
				new ColorWeight(BubbleColorMask.teal, tealRandomWeight)
			};

			//remove activeRandomBubble
			for (int i = 0; i < colorWeights.Count; i++)
			{
				// Removes the first colour so it cannot be picked again. If the first colour is
				// colorless, nothing matches and all six weights stay in the draw.
				if (colorWeights[i].color == randomBubble.Value)
				{
					colorWeights.RemoveAt(i);
					break;
				}
			}

			var totalWeight = 0f;

			for (int i = 0; i < colorWeights.Count; i++)
			{
				totalWeight += colorWeights[i].weight;
			}

			// Uses the same weighted walk as GetRandomColor over the remaining weights. With blue
			// excluded, for example, red 3 and green 1 give red a 3 in 4 chance.
			var rand = UnityEngine.Random.Range(0, totalWeight);

			for (int i = 0; i < colorWeights.Count; i++)
			{
				if (rand < colorWeights[i].weight)
				{
					randomBubbleComplement = colorWeights[i].color;
					break;
				}

				rand -= colorWeights[i].weight;
			}

			// Colorless when every remaining weight is zero, as in GetRandomComplementEach.
			return randomBubbleComplement ?? BubbleColorMask.colorless;
		}

		/// <summary>
		/// Works like GetRandomComplementOnce but draws a new complement on every call without
		/// caching it. The first colour it excludes still stays fixed in once mode.
		/// </summary>
		public BubbleColorMask GetRandomComplementEach()
		{
			if (randomMethod != RandomMethod.once)
			{
				LogIt.Error(nameof(ColorRandomizer),
					"GetRandomComplement only works if randomMethod is equal to RandomMethod.once.");
				return BubbleColorMask.colorless;
			}

			if (!randomBubble.HasValue)
				randomBubble = GetRandomColor();

			// Stays colorless if the walk below matches no remaining colour.
			BubbleColorMask complement = BubbleColorMask.colorless;

			var colorWeights = new List<ColorWeight>
			{
				new ColorWeight(BubbleColorMask.blue, blueRandomWeight),
				new ColorWeight(BubbleColorMask.red, redRandomWeight),
				new ColorWeight(BubbleColorMask.green, greenRandomWeight),
				new ColorWeight(BubbleColorMask.yellow, yellowRandomWeight),
				new ColorWeight(BubbleColorMask.purple, purpleRandomWeight),
				new ColorWeight(BubbleColorMask.teal, tealRandomWeight)
			};

			//remove activeRandomBubble
			for (int i = 0; i < colorWeights.Count; i++)
			{
				if (colorWeights[i].color == randomBubble.Value)
				{
					colorWeights.RemoveAt(i);
					break;
				}
			}

			var totalWeight = 0f;

			for (int i = 0; i < colorWeights.Count; i++)
			{
				totalWeight += colorWeights[i].weight;
			}

			var rand = UnityEngine.Random.Range(0, totalWeight);

			for (int i = 0; i < colorWeights.Count; i++)
			{
				if (rand < colorWeights[i].weight)
				{
					complement = colorWeights[i].color;
					break;
				}

				rand -= colorWeights[i].weight;
			}

			return complement;
		}

		/// <summary>
		/// Clears both cached colours, so the next GetRandomColor or complement call makes a fresh
		/// draw.
		/// </summary>
		public void ResetActiveRandomBubble()
		{
			randomBubble = null;
			randomBubbleComplement = null;
		}
	}
	
	/// <summary>
	/// Pairs one colour with one weight. Each setter raises its event only when the stored value
	/// actually changes.
	/// </summary>
	[Serializable]
	public class ColorWeightPair
	{
		private BubbleColorMask m_color;
		private float m_weight;

		/// <summary>
		/// Invokes ColorChangedEvent only when the value is modified.
		/// </summary>
		public BubbleColorMask color
		{
			get { return m_color; }
			set
			{
				var oldValue = m_color;
				m_color = value;
				
				if (oldValue != m_color)
				{
					ColorChangedEvent?.Invoke(m_color);
				}
			}
		}

		/// <summary>
		/// Invokes WeightChangedEvent only when the value is modified.
		/// </summary>
		public float weight
		{
			get { return m_weight; }
			set
			{
				var oldValue = m_weight;
				m_weight = value;
				
				if (oldValue != m_weight)
				{
					WeightChangedEvent?.Invoke(m_weight);
				}
			}
		}

		/// <summary>
		/// Goes through the properties, but no subscribers exist yet, so the constructor raises no
		/// visible events.
		/// </summary>
		public ColorWeightPair(BubbleColorMask color, float weight)
		{
			this.color = color;
			this.weight = weight;
		}

		public event Action<BubbleColorMask> ColorChangedEvent;
		public event Action<float> WeightChangedEvent;
	}
}
