/*
 * Swaps every material on the object's child mesh renderers for a single highlight material, and
 * later puts the saved arrays back. SetMaterial records the current arrays before overwriting
 * them; ReturnMaterials restores them only while the renderer list and the saved list match in
 * length.
 */
using Construct.Replace.Signals;
using Construct.Controllers;
using System.Linq;
using Construct.Model;
using Zenject;
using UnityEngine;
using UnityEngine.UI;

public class UIBuildingHighlight : MonoBehaviour
{
    private Outline _outline;
    private ReplaceSignals _replaceSignals;
    private MeshRenderer[] _renderer;
    private Material[][] _previousMaterials;

    private void Awake()
    {
    }

    public void SetMaterial(Outline outline)
    {
        _outline = outline;
    }

    private void OnInit()
    {
        _replaceSignals.InitReplace.AddListener(OnReset);
    }

    private void OnReset()
    {
        _replaceSignals.ResetReplace.AddListener(OnReset);
    }

    private void OnReset(ConstructionInstance instance)
    {
    }

    public void SetMaterial(Material material)
    {
        // Renderers are gathered on the first call only, so children added later are not
        // highlighted.
        if (_renderer == null)
            _renderer = GetComponentsInChildren<MeshRenderer>();

        // Call ReturnMaterials before a second SetMaterial, because a second call saves the
        // highlight arrays in place of the originals.
        _previousMaterials = _renderer.Select(e => e.materials).ToArray();
        for (int i = 0; i < _renderer.Length; i++)
            _renderer[i].materials = Enumerable.Repeat(material, _renderer[i].materials.Length).ToArray();
    }

    public void ReturnMaterials()
    {
        if (_renderer == null || _previousMaterials == null)
            return;

        if (_previousMaterials.Length == 0)
            return;

        if (_renderer.Length != _previousMaterials.Length)
            return;

        for (int i = 0; i < _renderer.Length; i++)
            _renderer[i].materials = _previousMaterials[i];
    }
}
