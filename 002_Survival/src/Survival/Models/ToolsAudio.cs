/*
 * Holds one audio state's clips for a tool and picks one of them at random.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Survival.Models
{
    [Serializable]
    public class ToolsAudio
    {
        public ToolsAudioState AudioState;
        public AudioClip[] Clips;

        public ToolsAudio()
        {
        }

        /// <summary>
        /// The named clips kept for the thing under the folder (Weapons/axe/craft_select_in_006).
        /// </summary>
        public ToolsAudio(string folder, string thing, params string[] names)
        {
            // Paths join as folder+thing+"/"+name, so folder needs its own trailing slash; clips
            // that fail to load are dropped.
            Clips = names.Select(n => Resources.Load<AudioClip>($"{folder}{thing}/{n}")).Where(c => c != null).ToArray();
        }

        /// <summary>
        /// Integer Random.Range excludes its top, so every index can come up; an empty array gives
        /// null.
        /// </summary>
        public AudioClip GetRandom() => Clips.Length == 0 ? null : Clips[UnityEngine.Random.Range(0, Clips.Length)];
    }
}
