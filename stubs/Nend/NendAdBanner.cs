// Stand-in for the nend ad SDK's banner component (NendUnityPlugin.AD.NendAdBanner); nend's enums
// and interfaces that the game's files need are in src/NendUnityPlugin/. No ad is loaded: Show and
// Hide log the request.
using UnityEngine;

namespace NendUnityPlugin.AD
{
    public class NendAdBanner : MonoBehaviour
    {
        public void Show() { Debug.Log("[nend] Show banner " + name); }

        public void Hide() { Debug.Log("[nend] Hide banner " + name); }
    }
}
