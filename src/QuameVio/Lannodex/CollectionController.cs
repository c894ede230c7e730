using UnityEngine;

namespace QuameVio.Lannodex
{
    /// <summary>
    /// Marks the Collection screen.
    /// </summary>
    public class CollectionController : MonoBehaviour
    {
    }
}
