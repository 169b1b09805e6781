/*
 * Holds one marker's state: its root object, name, on flag, winker, the dot, icon, listen-dot and
 * story views, two behaviour flags and a click callback.
 */
using System;
using Markers.WinkSystem.View;
using UnityEngine;

namespace Markers.WinkSystem.Data
{
    public class MarkData
    {
        public GameObject Root;

        public string Name;

        public bool IsOn;

        public Winker Winker;

        public DotMarker Dot;

        public AbstractListenMarker Icon;

        public DotListenMarker DotListen;

        public StoryMarkerView Story;

        public bool IsShowBeforeRadarQuestEnd;

        public bool IsIgnoreMotion;

        public Action OnClick;

        /// <summary>
        /// Turns the marker's views on.
        /// </summary>
        public void Show()
        {
            IsOn = true;
            // IsOn is set before any view is touched. Each view is null-checked, so a marker
            // without a dot, icon or listen-dot still shows the others. Winker and Story are left
            // unchanged.
            Dot?.ChangeOn(true);
            Icon?.ChangeOn(true);
            DotListen?.ChangeOn(true);
        }
    }
}
