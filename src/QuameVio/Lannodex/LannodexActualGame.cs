/*
 * Gameplay-screen popups, each only a log line; on this screen, deeplinks that grant boosters or
 * coins, or open the shop, end here instead of at the Collection HUD.
 */
using UnityEngine;

namespace QuameVio.Lannodex
{
    /// <summary>
    /// The gameplay screen's popups.
    /// </summary>
    public class LannodexActualGame : MonoBehaviour
    {
        public void OpenBoosterGrantedPopup(BoosterType boosterType, int count)
        {
            Debug.Log("Booster granted popup: " + boosterType + " x" + count);
        }

        public void OpenCoinStoreFromDeeplink()
        {
            Debug.Log("Coin store popup");
        }

        public void OpenPurchaseFailedPopup()
        {
            Debug.Log("Purchase failed popup");
        }
    }
}
