/*
 * Base asset with a serialized file path, which ItemGenerator.Initialize reads, and an overridable
 * Clear that does nothing here.
 */
using UnityEngine;
using Acme.Cloud;

namespace Survival.Models
{
    public class DownloadableScriptableObject : ScriptableObject
    {
        [SerializeField]
        private string _spreadSheetDownloader;

        public virtual void Clear()
        {
        }

        public string SpreadSheetDownloader => _spreadSheetDownloader;
    }
}
