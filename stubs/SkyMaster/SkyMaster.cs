// Stand-in for two classes of the Sky Master sky asset that the project's copy (Nordarex.SKYMASTER) names but
// doesn't ship: the starry sky and the colour-correction effect, each read only through its scene instance.
// No such object is in a scene here, so each instance stays null.
using UnityEngine;

namespace Nordarex.SKYMASTER
{
    public class StarrySkyMaster : MonoBehaviour
    {
        public static StarrySkyMaster instance;
    }

    public class ColorCorrectionLutSKYMASTER : MonoBehaviour
    {
        public static ColorCorrectionLutSKYMASTER instance;
    }
}
