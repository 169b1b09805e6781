using UnityEngine;
using Zenject;

namespace DefaultNamespace.IndependentEnemies
{
    public class IndependentEnemyInstaller : MonoInstaller
    {
        /// <summary>
        /// No bindings are registered here; the enemy components get their injected fields from
        /// bindings made elsewhere.
        /// </summary>
        public override void InstallBindings()
        {
        }
    }
}
