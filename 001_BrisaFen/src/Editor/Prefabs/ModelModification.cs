/*
 * Declares an edit-mode marker component, limited to one per GameObject, with no data and an empty
 * OnEnable.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Component = UnityEngine.Component;
using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs
{
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    [DontSaveInPrefab]
    public class ModelModification : MonoBehaviour
    {
        private void OnEnable()
        {
        }
    }
}
