using System.Collections.Generic;
using System.Linq;
using InteractableInterface.StandartView;
using UnityEngine;

namespace Survival.Views.UIView
{
    /// <summary>
    /// What the HUD's aim is pointed by: the uids of the current scenario's interactables, the aim
    /// and the interactables on the scene by uid.
    /// </summary>
    public static class ServiceProvider
    {
        public static readonly HashSet<string> Scenario = new HashSet<string>();

        public static readonly HudAim Aim = new HudAim();

        public static InteractableComponent GetInteractableBy(string uid) =>
            Object.FindObjectsOfType<InteractableComponent>().FirstOrDefault(x => x.ComponentUid == uid);

        /// <summary>
        /// The HUD's aim, kept on the transform it is based on.
        /// </summary>
        public class HudAim
        {
            public Transform Basis { get; private set; }

            public void SetBasis(Transform basis) => Basis = basis;
        }
    }
}
