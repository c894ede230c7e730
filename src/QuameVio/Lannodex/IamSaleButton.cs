/*
 * Sale button; ShowIAM only logs that its popup opens.
 */
using UnityEngine;

namespace QuameVio.Lannodex
{
    public class IamSaleButton : MonoBehaviour
    {
        public void ShowIAM()
        {
            Debug.Log("Sale popup");
        }
    }
}
