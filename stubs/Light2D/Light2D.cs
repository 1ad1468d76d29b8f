// Stand-in for the Light2D package (2D sprite lighting): nothing is lit. LightingSystem is the
// component the game turns on and off (Behaviour.enabled); LightSprite keeps the colour set on it.
using UnityEngine;

namespace Light2D
{
    public class LightingSystem : MonoBehaviour { }

    public class LightSprite : MonoBehaviour
    {
        public Color Color = Color.white;
    }
}
