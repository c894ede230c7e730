using UnityEngine;

namespace QuameVio.Lannodex
{
    /// <summary>
    /// The player's inventory; the coin balance is kept in PlayerPrefs.
    /// </summary>
    public class SmurfInventory : MonoBehaviour
    {
        public const string CoinsKey = "coins";

        public static void AddCoins(int amount, CoinEffector source)
        {
            int coins = PlayerPrefs.GetInt(CoinsKey, 0) + amount;
            PlayerPrefs.SetInt(CoinsKey, coins);
            Debug.Log("Inventory: " + amount + " coins from " + source + ", " + coins + " in all");
        }
    }
}
