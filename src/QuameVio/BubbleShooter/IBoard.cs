/*
 * Declares the bubble-shooter board: a layered hexagonal grid of IBubble cells, addressed by
 * column, row and layer or by VectorHex. It converts between grid and world positions, inserts and
 * removes rows, and resizes. It raises events when bubbles are added or removed or when the size
 * changes. BoardMemento holds the bubble list and the color randomizers keyed by RandomType, so
 * CreateMemento and LoadMemento can snapshot and restore a board. LoadMemento also takes an
 * IBubbleDatabase, which maps bubble types to prefabs.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using QuameVio.BubbleShooter;
using UnityEngine;

namespace QuameVio
{
    public struct BoardMemento
    {
        public List<BubbleTypeBubbleDataPair> Bubbles;
        public Dictionary<RandomType, ColorRandomizer> ColorRandomizers;
    }
}

namespace QuameVio.BubbleShooter
{
    public interface IBoard

    {
        event Action<IBubble> BubbleAddedEvent;
        event Action<IBubble> BubbleRemovedEvent;
        event Action<int, int> BoardSizeChanged;


        void RepositionBubbles();
        BubbleColorMask GetBubbleColorsOnBoard();

        BubbleColorMask levelBubbleColors { get; set; }





        Transform bubbleContainer { get; }
        


        BoardMemento CreateMemento();
        void LoadMemento(BoardMemento memento, IBubbleDatabase bubbleDatabase);

        bool IsValidGridPosition(VectorHex p);

        /// <summary>
        /// The layer defaults to 0, so a call with only a column and row addresses the base layer.
        /// </summary>
        IBubble GetCell(int col, int row, int layer = 0);
        IBubble GetCell(VectorHex position, int layer = 0);

        int colCount { get; }
        float minY { get; }

        void RemoveCell(int col, int row, int layer = 0);

        void InsertRows(int rowIndex, int noOfRowsToAdd);
        int firstOccupiedRow { get; }
        int lastOccupiedRow { get; }
        void RemoveRows(int rowIndex, int noOfRowsToRemove);
        float verticalDistanceBetweenBubbles { get; }

        float cellRadius { get; }

        IBubble[] cells { get; }

        VectorHex GetIndexFromWorldPoint(Vector2 worldPosition);
        List<IBubble> GetCells(int layer);
        List<IBubble> GetCells(VectorHex gridPosition);
        void SetCell(int col, int row, IBubble bubble, int layer = 0);
        void RemoveCell(VectorHex gridPosition, int layer = 0);
        /// <summary>
        /// Unlike RemoveCell, this overload takes no layer argument, only a position.
        /// </summary>
        void RemoveCells(int col, int row);
        void RemoveCells(VectorHex gridPosition);
        Vector2 GetLocalPosition(VectorHex gridPosition);
        Vector2 GetWorldPosition(VectorHex gridPosition);
        void SetCell(VectorHex gridPosition, IBubble cell, int layer = 0);

        float maxY { get; }
        Transform Transform { get; }

        /// <summary>
        /// The array is passed by ref, so an implementation may replace the caller's array as well
        /// as fill it; the int result comes back to the caller.
        /// </summary>
        int GetCellsNonAlloc(ref IBubble[] preAllocatedArray, int col, int row);
        int GetCellsNonAlloc(ref IBubble[] preAllocatedArray, VectorHex gridPosition);
        int GetCellsNonAlloc(ref IBubble[] preAllocatedArray, int layer = 0);
        int GetAllCellsNonAlloc(ref IBubble[] preAllocatedArray);
        void Init();
        void Finish();
        void Clear();
        int GetSize();
        Transform ceiling { get; }
        int rowCount { get; }
        float GetScrollAmount(int maxRowsOnScreen, bool useLastOccupiedRow = true);

        void Resize(int colCount, int rowCount);

        /// <summary>
        /// Follows the Try pattern, so check the bool result before using the out index.
        /// </summary>
        bool GetNearestAvailableIndexFromWorldPoint(Vector2 position, out VectorHex bubblePositionOnBoard);
        void ClearAndDestroyBubbles();
    }
}
