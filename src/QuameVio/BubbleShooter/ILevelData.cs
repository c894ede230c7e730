/*
 * Declares level data: the row count, the bubble layout, color randomizers, a bubble count,
 * starting bubble colors, color weights, a game mode and three star scores. ILevelDataEvents,
 * which it extends, declares change events for the bubble count and for each star score.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JetBrains.Annotations;

namespace QuameVio.BubbleShooter
{
    public interface ILevelDataEvents
    {
        event Action<int> BubbleCountChangedEvent;
        event Action<int> StarScore1ChangedEvent;
        event Action<int> StarScore2ChangedEvent;
        event Action<int> StarScore3ChangedEvent;
    }

    public interface ILevelData : ILevelDataEvents
    {
        string version { get; } //a string to denote which version of the leveldata this is.

        int rowCount { get; set; }
        List<BubbleTypeBubbleDataPair> bubbles { get; set; }
        ColorRandomizer[] colorRandomizers { get; set; }

        short bubbleCount { get; set; }
        ObservedList<BubbleColorMask> startingBubbles { get; set; }
        ColorWeightPair[] colorWeights { get; set; }

        string GameMode { get; set; }
        /// <summary>
        /// This is a separate member from bubbleCount, since C# names are case-sensitive, so an
        /// implementation must supply both.
        /// </summary>
        short BubbleCount { get; set; }
        int starScore1 { get; set; }
        int starScore2 { get; set; }
        int starScore3 { get; set; }
        LannodexLevelData LannodexData { get; set; }
    }
}
