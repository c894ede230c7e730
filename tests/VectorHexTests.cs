/*
 * Checks the hex-grid vector type: conversion between column/row, axial and cube forms, equality
 * and arithmetic, distance and neighbors, range queries and rotation about a center. Expected
 * positions are built from the named direction constants, so the tests also fix how those
 * constants relate to each other.
 */
using QuameVio.BubbleShooter;
using Xunit;
using static QuameVio.BubbleShooter.VectorHex.RotateDirection;

public class VectorHexTests
{
    /// <summary>
    /// Shorthand for the origin, used by several tests.
    /// </summary>
    private static readonly VectorHex Zero = VectorHex.Zero;

    [Fact]
    public void FormsConvertAndMapBack()
    {
        var p = VectorHex.FromColumnRowCoordinates(3, 3);
        // Q is col minus floor(row/2): 3 − 1 = 2. R is the row, and Y is −Q − R = −5.
        Assert.Equal((2, 3, -5), (p.Q, p.R, p.Y));
        Assert.Equal((3, 3), (p.col, p.row));
        Assert.Equal(p, VectorHex.FromAxialCoordinates(2, 3));
        // The middle cube value has no effect here: 99 still compares equal to axial (2, 3).
        Assert.Equal(p, VectorHex.FromCubeCoordinates(2, 99, 3));

        // Odd negative rows floor their half-row shift.
        var negative = VectorHex.FromColumnRowCoordinates(-2, -1);
        Assert.Equal((-1, -2, -1), (negative.Q, negative.col, negative.row));
    }

    [Fact]
    public void EqualityAndArithmetic()
    {
        var p = VectorHex.FromAxialCoordinates(2, 3);
        Assert.True(p == new VectorHex(p));
        Assert.True(p != VectorHex.FromAxialCoordinates(3, 2));
        Assert.False(p.Equals("(2, 3)"));
        // Right is axial (1, 0), so (2, 3) + Right = (3, 3).
        Assert.Equal(VectorHex.FromAxialCoordinates(3, 3), p + VectorHex.Right);
        Assert.Equal(Zero, p - p);
        Assert.Equal(VectorHex.FromAxialCoordinates(-2, -3), -p);
        Assert.Equal(VectorHex.FromAxialCoordinates(4, 6), 2 * p);
    }

    [Fact]
    public void DistanceAndNeighbors()
    {
        // Axial (2, −1) has cube form (2, −1, −1), two steps from the origin. Likewise (−3, 3) is
        // (−3, 3, 0), three steps away.
        Assert.Equal(2, VectorHex.Distance(Zero, VectorHex.FromAxialCoordinates(2, -1)));
        Assert.Equal(3, VectorHex.FromAxialCoordinates(-3, 3).Magnatude);
        Assert.True(Zero.IsNeighbor(VectorHex.DownLeft));
        Assert.False(Zero.IsNeighbor(Zero));

        var center = VectorHex.FromAxialCoordinates(1, 1);
        // Neighbors come counterclockwise starting at Right, matching the single counterclockwise
        // steps checked in RotateAround.
        Assert.Equal(new[]
        {
            center + VectorHex.Right, center + VectorHex.UpRight, center + VectorHex.UpLeft,
            center + VectorHex.Left, center + VectorHex.DownLeft, center + VectorHex.DownRight
        }, center.GetNeighbors());
    }

    [Fact]
    public void GetInRangeHoldsEveryCellWithinTheDistance()
    {
        var center = VectorHex.FromAxialCoordinates(1, -2);
        Assert.Empty(center.GetInRange(-1));
        Assert.Equal(new[] {center}, center.GetInRange(0));
        Assert.Equal(7, center.GetInRange(1).Length);

        // A range of radius n holds 1 + 3n(n + 1) cells: 7 for radius 1 and 19 for radius 2. The
        // set count checks that no cell repeats.
        var two = center.GetInRange(2);
        Assert.Equal(19, two.Length);
        Assert.Equal(19, new System.Collections.Generic.HashSet<VectorHex>(two).Count);
        Assert.All(two, cell => Assert.True(cell.Distance(center) <= 2));
    }

    [Fact]
    public void RotateAround()
    {
        var center = VectorHex.FromAxialCoordinates(2, 2);
        var right = center + VectorHex.Right;
        Assert.Equal(center + VectorHex.DownRight, right.RotateAround(center, Clockwise, 1));
        Assert.Equal(center + VectorHex.UpRight, right.RotateAround(center, CounterClockwise, 1));
        Assert.Equal(center + VectorHex.UpLeft, right.RotateAround(center, CounterClockwise, 2));
        // Nine clockwise steps wrap to three (9 mod 6), landing on the opposite side.
        Assert.Equal(center + VectorHex.Left, right.RotateAround(center, Clockwise, 9));
        Assert.Equal(right.RotateAround(center, CounterClockwise, 1), right.RotateAround(center, Clockwise, -1));
        // Minus twelve clockwise steps is two full turns in reverse, ending back at the start.
        Assert.Equal(right, right.RotateAround(center, Clockwise, -12));
        Assert.Equal(center, center.RotateAround(center, Clockwise, 1));

        var result = right;
        // An Unknown direction logs a message and returns the point unchanged.
        Assert.Contains("Pick a direction", Player.Capture(() => result = right.RotateAround(center, Unknown, 1)));
        Assert.Equal(right, result);
    }
}
