/*
 * Holds a serialized list of anchor requirement models and looks up one anchor's requirement list
 * by uid; Clear empties that list.
 */
using System.Collections.Generic;
using Survival.GlobalMap.Data;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.GlobalMap.Data
{
    [CreateAssetMenu(fileName = "AnchorRequired", menuName = ScriptableObjectPaths.ASSETS_GLOBAL_CONFIGURATIONS + ScriptableObjectPaths.UNITY_EDITOR_PATH + "AnchorOpenRequired")]
    public class AnchorRequired : DownloadableScriptableObject
    {
        [SerializeField, FormerlySerializedAs("_anchors")]
        private List<AnchorRequiredModel> _anchors;
        
        public List<AnchorRequiredModel.Requirement> GetRequirements(int anchor) {
            // Find returns the first model whose Uid matches, so a later duplicate uid is never
            // reached; with no match the null-conditional yields null instead of throwing.
            return _anchors.Find(a => a.Uid == anchor)?.Requirements;
        }

        public override void Clear() => _anchors.Clear();
    }
}
