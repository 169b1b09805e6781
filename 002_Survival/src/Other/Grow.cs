/*
 * Holds grow objects and start scales behind the station-change interface, but Change has an empty
 * body, so percent changes nothing.
 */
using DG.Tweening;
using JetBrains.Annotations;
using Survival.Data;
using UnityEngine;
using Zenject;

namespace Other
{
    public class Grow : MonoBehaviour, ChangesOnStation.IChangesOnStation
    {
        [SerializeField] private GameObject[] _growObject;
        private Vector3[] _startScale;

        public void Change(float percent)
        {
        }
    }
}
