using Installers;
using Modules.Core._3._Processing;
using Survival.Helpers;
using Survival.Models;
using Survival.ScriptableObjects._2._Configs;
using Survival.ScriptableObjects._3._Game.Player;
using Survival.Signals;
using Zenject;

namespace DamageSystem.ModernHealthBars
{
    public class ModernHealthBarsInstaller : SimpleBaseMonoInstaller
    {
        /// <summary>
        /// Binds the health bar manager and the enemy checker into the Zenject container.
        /// </summary>
        public override void InstallBindings()
        {
        }
    }
}
