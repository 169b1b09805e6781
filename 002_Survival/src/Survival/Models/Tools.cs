/*
 * Serializable settings for one tool: how it is drawn and used, timings for damage and its clip, a
 * left-hand flag, and its sound sets. Uid and Type read back Name and Draw.
 */
using UnityEngine;

namespace Survival.Models
{
    [System.Serializable]
    public class Tools
    {
        public string Name;
        public TypeTools Draw;
        public TypeArmsAnimation Use;
        [Header("Имитация времени. клипа")]
        public float DelayDamage = 0.05f;
        [Header("Время анимации клипа")]
        public float AnimationTime = 1.33f;
        [Header("Если инструмент в левой руке")]
        public bool InLeftHand;
        public ToolsAudio[] Clips;

        public string Uid => Name;
        public TypeTools Type => Draw;
    }
}
