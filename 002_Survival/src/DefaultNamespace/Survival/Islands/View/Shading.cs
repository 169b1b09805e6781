using UnityEngine;

namespace DefaultNamespace.Survival.Islands.View
{
    /// <summary>
    /// Dims the camera's view: 0 is clear, 1 is dark.
    /// </summary>
    public class Shading : MonoBehaviour
    {
        public float Dim { get; private set; }

        public void SetDim(float dim) => Dim = Mathf.Clamp01(dim);
    }
}
