/*
 * OnClick logs the levels challenge popup that the levelsChallenge deeplink opens.
 */
using UnityEngine;

namespace QuameVio.Lannodex
{
    public class SeasonalEventHUD : MonoBehaviour
    {
        public void OnClick()
        {
            Debug.Log("Levels challenge popup");
        }
    }
}
