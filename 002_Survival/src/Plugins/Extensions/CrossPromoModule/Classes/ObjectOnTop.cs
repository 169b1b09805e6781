/*
 * A MonoBehaviour with two unused counters and empty Start and Update methods.
 */
using UnityEngine;

namespace Plugins.Extensions.CrossPromoModule.Classes
{
    public class ObjectOnTop : MonoBehaviour
    {
        private int _paus;
        private int _count;

        void Start()
        {
        }


        void Update()
        {
        }
    }
}
