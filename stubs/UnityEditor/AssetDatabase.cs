// Stand-in for UnityEditor.AssetDatabase (Unity editor): the editor's table of asset files by path and
// GUID. No asset files are here, so no GUID names a path; a path loads as Resources.Load does, a blank
// placeholder of the asked type.
using UnityEngine;

namespace UnityEditor
{
    public static class AssetDatabase
    {
        public static string GUIDToAssetPath(string guid) { return ""; }

        public static T LoadAssetAtPath<T>(string assetPath) where T : Object
        {
            return string.IsNullOrEmpty(assetPath) ? null : Resources.Load<T>(assetPath);
        }
    }
}
