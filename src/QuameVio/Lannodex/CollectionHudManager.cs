/*
 * Shows the Collection screen's popups only as log lines, while its two level buttons load the
 * gameplay scene by name. SceneManager.LoadScene only queues the scene, so the switch, which
 * destroys the object holding this component, comes at the next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace QuameVio.Lannodex
{
    /// <summary>
    /// The Collection screen's HUD: its popups, and the buttons that start a level.
    /// </summary>
    public class CollectionHudManager : MonoBehaviour
    {
        /// <summary>
        /// Matches the scene name that Program accepts, so both buttons land on the screen Program
        /// can build.
        /// </summary>
        private const string GameplaySceneName = "LannodexGameplay";

        /// <summary>
        /// Program assigns this on the Collection screen; nothing here sets it.
        /// </summary>
        public RewardSequenceHud rewardSequenceHud;

        public void OpenPurchaseSuccessPopup(int coins)
        {
            Debug.Log("Purchase success popup: " + coins + " coins");
        }

        public void OpenBoosterGrantedPopup(BoosterType boosterType, int count)
        {
            Debug.Log("Booster granted popup: " + boosterType + " x" + count);
        }

        public void OpenPurchaseFailedPopup()
        {
            Debug.Log("Purchase failed popup");
        }

        public void HandleCoinShopRequested()
        {
            Debug.Log("Coin shop popup");
        }

        public void OpenSettingsPopup()
        {
            Debug.Log("Settings popup");
        }

        public void HandleLeaderboardButtonClicked()
        {
            Debug.Log("Leaderboard popup");
        }

        public void OpenMailboxPopup()
        {
            Debug.Log("Mailbox popup");
        }

        public void HandleGameplayRequested()
        {
            SceneManager.LoadScene(GameplaySceneName);
        }

        public void HandleHeftysChallengeGameplayRequested()
        {
            Debug.Log("Hefty's Challenge level");
            // Differs from HandleGameplayRequested only by its log line and loads the same scene.
            SceneManager.LoadScene(GameplaySceneName);
        }
    }
}
