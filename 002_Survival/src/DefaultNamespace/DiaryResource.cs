using System;
using Survival.Drag.PlayerBackpacks;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    /// <summary>
    /// The thing a diary record is tied to, and whether the player has it: in hand (on the belt) or in the
    /// inventory (the backpacks).
    /// </summary>
    [Serializable]
    public class DiaryResource
    {
        public string Item;

        public bool InHand => Backpacks()?.GetBelt()?.Count(Item) > 0;

        public bool InInventory => Backpacks()?.GetLargeBackpack()?.Count(Item) > 0;

        private static PlayerBackpacksManager Backpacks()
        {
            foreach (var scene in UnityEngine.Object.FindObjectsOfType<SceneContext>())
            {
                try
                {
                    if (scene.Container != null)
                        return scene.Container.Resolve<PlayerBackpacksManager>();
                }
                catch (ZenjectException)
                {
                }
            }
            return null;
        }
    }
}
