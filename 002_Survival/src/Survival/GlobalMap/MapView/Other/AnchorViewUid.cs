/*
 * Unity component that tags a game object with an integer anchor number.
 */
using UnityEngine;

namespace Survival.GlobalMap.MapView.Other
{
    public class AnchorViewUid : MonoBehaviour
    {
        public int Anchor;
    }
}
