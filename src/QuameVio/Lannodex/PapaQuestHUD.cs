/*
 * Papa quest HUD; PopQuestPopup only logs that its popup opens.
 */
using UnityEngine;

namespace QuameVio.Lannodex
{
    public class PapaQuestHUD : MonoBehaviour
    {
        public void PopQuestPopup()
        {
            Debug.Log("Papa quest popup");
        }
    }
}
