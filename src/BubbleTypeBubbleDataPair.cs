/*
 * Pairs a bubble's numeric type with its save-data dictionary in one serializable record, filled
 * from a live bubble by FromBubble.
 */
using System.Collections.Generic;
using QuameVio.BubbleShooter;

[System.Serializable]
public class BubbleTypeBubbleDataPair
{
	public int bubbleType;
	public Dictionary<string, object> bubbleData;
	
	public static BubbleTypeBubbleDataPair FromBubble(IBubble b)
	{
		var p = new BubbleTypeBubbleDataPair();
		p.bubbleType = b.bubbleType;
		p.bubbleData = b.GetSaveData();
		return p;
	}
}
