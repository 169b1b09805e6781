using System;
using UnityEngine;

namespace Survival.Models
{
    /// <summary>
    /// All clips for one audio state of a tool.
    /// </summary>
    [Serializable]
    public class ToolsAudio
    {
        public ToolsAudioState AudioState;
        public AudioClip[] Clips;
    }
}
