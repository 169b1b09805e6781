/*
 * A Unity component that keeps a private MeshFilter reference and a cached Transform, with Start
 * and per-frame Update hooks.
 */
using UnityEngine;
using UnityEngine.Rendering;
namespace Nordarex.SKYMASTER
{
    public class RecalcBOUNDS_SM : MonoBehaviour
    {
        private MeshFilter AA;
        private Transform this_transform;

        void Start()
        {

        }

       void Update()
        {

        }

        void shiftMesh()
        {
            
        }
    }
}
