using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Keeps, per tutorial step uid, the callback that moves its pointer when the resolution changes.
    /// </summary>
    public static class InputButtonHandler
    {
        private static readonly Dictionary<string, Action<Vector3>> _onResolutionChange = new Dictionary<string, Action<Vector3>>();

        public static void SetButtonOnResolutionChange(string uid, Action<Vector3> setPosition)
        {
            _onResolutionChange[uid] = setPosition;
        }
    }
}
