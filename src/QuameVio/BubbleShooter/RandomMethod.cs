/*
 * Names two randomization modes, with each as the zero default.
 */
using UnityEngine;

namespace QuameVio.BubbleShooter
{
    public enum RandomMethod
    {
        each,
        once
    }
}
