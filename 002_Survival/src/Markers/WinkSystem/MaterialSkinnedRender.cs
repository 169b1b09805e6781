using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// A highlight's renderer that takes its own copy of its material, or makes one for a skinned
    /// mesh it is put on.
    /// </summary>
    public class MaterialSkinnedRender : MonoBehaviour
    {
        public void Construct()
        {
            var render = GetComponent<Renderer>();
            if (render != null)
                render.material = new Material(render.sharedMaterial);
        }

        public Material Construct(SkinnedMeshRenderer skin)
        {
            var render = GetComponent<Renderer>();
            var material = new Material(render.sharedMaterial);
            material.name = skin.name;
            return material;
        }
    }
}
