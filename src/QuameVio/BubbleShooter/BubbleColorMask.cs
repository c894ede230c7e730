/*
 * One bit per bubble color, so color sets combine by bitwise OR (red | blue gives 9), and
 * colorless is the empty set.
 */
using System;
using UnityEngine;
using JetBrains.Annotations;

namespace QuameVio.BubbleShooter
{
    [System.Serializable, Flags]
    public enum BubbleColorMask
    {
        [PublicAPI]
        colorless = 0,
        red = 1 << 0, // 1
        yellow = 1 << 1, //2
        green = 1 << 2,  //4
        blue = 1 << 3,  //8
        purple = 1 << 4, //16
        teal = 1 << 5, //32
    }
}
