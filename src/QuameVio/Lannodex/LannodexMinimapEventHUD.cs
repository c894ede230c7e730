/*
 * Minimap event button; OnClick only logs that its popup opens.
 */
using UnityEngine;

namespace QuameVio.Lannodex
{
    public class LannodexMinimapEventHUD : MonoBehaviour
    {
        public void OnClick()
        {
            Debug.Log("Minimap event popup");
        }
    }
}
