using Acme.Builder;
using DG.Tweening;
using Elements;
using Elements.PickUps;
using JetBrains.Annotations;
using Signals;
using Survival.Data;
using UnityEngine;
using Zenject;
using BuildData = Data.BuildData;

namespace Other
{
    /// <summary>
    /// Change ignores the percent, so nothing grows and _startScale stays unset.
    /// </summary>
    public class Grow : MonoBehaviour, ChangesOnStation.IChangesOnStation
    {
        [SerializeField] private GameObject[] _growObject;
        private Vector3[] _startScale;

        public void Change(float percent)
        {
        }
    }
}
