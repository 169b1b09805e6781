/*
 * A ScriptableObject asset holding a list of Level records, one per graphics level. Each record is
 * a full set of ambient, reflection, fog, flare, halo, skybox and sun values edited in the
 * Inspector. GetSetting returns the record at the given index without copying it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace Setting.ScriptableObject
{
    /// <summary>
    /// The render settings of each graphics level; GameSettings applies the level picked to
    /// RenderSettings.
    /// </summary>
    [CreateAssetMenu(fileName = "GraphicsSetting", menuName = "Settings/GraphicsSetting")]
    public class GraphicsSetting : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// [Serializable] lets Unity save each Level inside the asset's list and show it in the
        /// Inspector.
        /// </summary>
        [Serializable]
        public class Level
        {
            public float ambientIntensity;
            public Color ambientLight;
            public AmbientMode ambientMode;
            public Color ambientSkyColor;
            public Color ambientEquatorColor;
            public Color ambientGroundColor;
            public SphericalHarmonicsL2 ambientProbe;
            public DefaultReflectionMode defaultReflectionMode;
            public int defaultReflectionResolution;
            public Texture customReflection;
            public float flareFadeSpeed;
            public float flareStrength;
            public bool fog;
            public Color fogColor;
            public FogMode fogMode;
            public float fogDensity;
            public float fogStartDistance;
            public float fogEndDistance;
            public float haloStrength;
            public float reflectionIntensity;
            public int reflectionBounces;
            public Material skybox;
            public Color subtractiveShadowColor;
            public Light sun;
        }

        /// <summary>
        /// The list order defines the level numbers: the first entry is level 0.
        /// </summary>
        [SerializeField]
        private List<Level> _levels = new List<Level>();

        /// <summary>
        /// The settings of the graphics level given (its index in the list).
        /// </summary>
        public Level GetSetting(int level)
        {
            // There is no range check. With three levels, 0 to 2 are valid, and any other value
            // throws ArgumentOutOfRangeException.
            return _levels[level];
        }
    }
}
