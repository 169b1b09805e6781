/*
 * A component that requires a GridLayoutGroup on its object and holds one scale value set in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    [RequireComponent(typeof(GridLayoutGroup))]
    public class ScaleGridTo4x3 : MonoBehaviour
    {
        [SerializeField] private float _scale;
    }
}
