/*
 * A Unity component with Start and per-frame Update hooks.
 */
using UnityEngine;
namespace Nordarex.SKYMASTER
{
    public class SM_CloudRot : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }
    }
}
