using System;
using UnityEngine;

namespace Other
{
    /// <summary>
    /// Links a gradient to a material under a colour key string.
    /// </summary>
    [Serializable]
    public class GradientForMaterial
    {
        public Gradient Gradient;

        public Material Material;

        public string ColorUid;

        /// <summary>
        /// The colour the material shows under its key.
        /// </summary>
        public Color value
        {
            get => Material.GetColor(ColorUid);
            set => Material.SetColor(ColorUid, value);
        }
    }
}
