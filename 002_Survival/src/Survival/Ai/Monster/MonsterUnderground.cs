using System;
using System.Collections.Generic;
using Survival.Signals;
using UnityEngine;

namespace Survival.Ai.Monster
{
    /// <summary>
    /// A monster went under the ground (true) or came up (false).
    /// </summary>
    public class MonsterUnderground : Signal<bool, GameObject>
    {
        /// <summary>
        /// The characters that hear the noise under the ground.
        /// </summary>
        public readonly List<UnderNoiseCharacter> UnderNoise = new List<UnderNoiseCharacter>();

        public event Action<UnderNoiseCharacter> UnderNoiseAdded;

        public void AddUnderNoise(UnderNoiseCharacter character) => UnderNoise.Add(character);

        public void OnAddUnderNoise(UnderNoiseCharacter character) => UnderNoiseAdded?.Invoke(character);
    }
}
