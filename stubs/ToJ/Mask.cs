// Stand-in for Alpha Mask (ToJ): the mask component a view turns on and off. Nothing is drawn.
using UnityEngine;

namespace ToJ
{
    public class Mask : MonoBehaviour { }
}
