/*
 * Zenject scriptable-object installer asset, created from the TablesSettings menu. It holds a list
 * of entries, each a DownloadableScriptableObject table with an IsDownload flag.
 */
using System;
using System.Collections.Generic;
using Survival.Models;
using UnityEngine;
using Zenject;

namespace Other.UISupport
{
    [CreateAssetMenu(fileName = "TablesSettings",
        menuName = "TablesSettings/TablesSettings")]
    public class TablesSettings : ScriptableObjectInstaller<TablesSettings>
    {
        public List<TableSettings> Settings;

        [Serializable]
        public class TableSettings
        {
            public bool IsDownload;

            public DownloadableScriptableObject Table;
        }
    }
}
