/*
 * Declares a generic grid of IGridCell items, exposed as an array. Cells are addressed by column
 * and row with an optional layer that defaults to 0, or by VectorHex. The grid sets, reads and
 * removes single cells, or every cell at a position or on a layer. It also resizes, inserts and
 * removes whole rows, clears, and reports the occupied row range.
 */
using System.Collections.Generic;
using QuameVio.BubbleShooter;
using UnityEngine;

namespace QuameVio.BubbleShooter
{
    public interface IGrid<T> where T : IGridCell
    {
        T[] cells { get; }

        int rowCount { get; }
        int colCount { get; }
        int firstOccupiedRow { get; }
        int lastOccupiedRow { get; }

        void SetCell(int col, int row, T cell, int layer = 0);
        void SetCell(VectorHex gridPosition, T cell, int layer = 0);

        T GetCell(int col, int row, int layer = 0);
        T GetCell(VectorHex gridPosition, int layer = 0);
        List<T> GetCells(VectorHex gridPosition);
        List<T> GetCells(int layer = 0);

        void RemoveCell(int col, int row, int layer = 0);
        void RemoveCell(VectorHex gridPosition, int layer = 0);
        void RemoveCells(int col, int row);
        void RemoveCells(VectorHex gridPosition);

        void Resize(int newColCount, int newRowCount);

        void InsertRows(int rowIndex, int noOfRowsToAdd);
        void RemoveRows(int rowIndex, int noOfRowsToRemove);

        void Clear();
        int GetSize();


    }
}
