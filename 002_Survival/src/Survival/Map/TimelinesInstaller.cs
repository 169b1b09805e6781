/*
 * A Zenject ScriptableObject installer asset, created from the Installers menu, that holds an
 * inspector-assigned array of Timeline assets.
 */
using UnityEngine;
using UnityEngine.Timeline;
using Zenject;


namespace Survival.Map
{
    [CreateAssetMenu(fileName = "TimelinesInstaller", menuName = "Installers/TimelinesInstaller")]
    public class TimelinesInstaller : ScriptableObjectInstaller
    {
        [SerializeField] private TimelineAsset[] _timelines;
        
        public override void InstallBindings()
        {
        }
    }
}
