using UnityEngine;

namespace QuameVio.BubbleShooter
{
    /// <summary>
    /// Zero means no complement method has been chosen.
    /// </summary>
    public enum RandomComplementMethod
    {
        undefined,
        /// <summary>
        /// not_once
        /// </summary>
        notOnce,
        /// <summary>
        /// not_each
        /// </summary>
        notEach
    }
}
