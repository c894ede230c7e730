/*
 * Declares a grid-cell position contract and the bubble contract built on it. A bubble has a
 * position, belongs to an IBoard, and carries a type and a BubbleColorMask. It also exposes its
 * GameObject, collider and art. It can be scheduled to pop, popped, dropped, activated and locked,
 * and its events and state flags let other code follow these steps. Through ISaveable it exposes
 * save data as a string-keyed dictionary.
 */
using System;
using UnityEngine;
using JetBrains.Annotations;

namespace QuameVio.BubbleShooter
{
    public interface IGridCell
    {
        VectorHex Position { get; set; }
        int col { get; set; }
        int row { get; set; }
        /// <summary>
        /// Unlike Position, col and row, the layer has no setter in this contract.
        /// </summary>
        int layer { get; }
    }

    public interface IBubble : IGridCell, ISaveable
    {
        #region Events

        [PublicAPI] event Action<IBubble> PopEvent;
        [PublicAPI] event Action<IBubble> PopScheduledEvent;
        event Action<IBubble> LockEvent;
        event Action<IBubble> UnlockEvent;
        event Action<IBubble> PopEndEvent;
        event Action<IBubble> DropEvent;
        event Action<IBubble> DropEndEvent;
        event Action<IBubble> ActivateEvent;

        #endregion

        int id { get; }
        GameObject gameObject { get; }
        Collider2D collider2d { get; }

        IBoard board { get; set; }
        int bubbleType { get; set; }

        BubbleColorMask bubbleColorMask { get; set; }
        bool isAnchor { get; set; }
        bool isPoppable { get; }

        bool isScheduledToPop { get; }
        bool isPopped { get; }
        bool isDropped { get; }

        [PublicAPI] int popScore { get; }
        [PublicAPI] PopCondition wasPoppedBy { get; set; }
        [PublicAPI] GameObject bubbleArt { get; }

        [PublicAPI] void SchedulePop(float delay, bool activateUponPop);
        [PublicAPI] void Activate();
        [PublicAPI] void Pop();
        [PublicAPI] void PopIgnoreDrop();
        [PublicAPI] void Drop();
        [PublicAPI] void AddLock();
        [PublicAPI] void RemoveLock();
    }
}
