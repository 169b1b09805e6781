using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Interfaces;
using UnityEngine;

namespace Survival.Ai.Monster
{
    /// <summary>
    /// The monster's object: its manager hands the model to the parts that show it.
    /// </summary>
    public class MonsterView : MonoBehaviour
    {
        public void Init(IEnemyManager manager)
        {
            foreach (var part in GetComponents<IEnemyModel>())
                part.Model = manager.GetModel;
        }
    }
}
