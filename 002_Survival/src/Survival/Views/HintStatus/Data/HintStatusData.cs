/*
 * Carries what a status hint needs to be placed and shown: its point and side, whether it has a
 * header, whether a press closes it and what to call on close.
 */
using System;
using Survival.Views.HintStatus.Types;
using UnityEngine;

namespace Survival.Views.HintStatus.Data
{
    public class HintStatusData : HintStatusDataBase
    {
        public Vector2 Point;
        public HintDirection Direction;
        public bool WithHeader;
        public bool IsNoCloseByPress;
        public Action OnClose;
        public HintType Type;
        public HintViewType View;

        /// <summary>
        /// Builds a text hint. WithHeader stays false here, so passing a header does not by itself
        /// select the headed hint set.
        /// </summary>
        public HintStatusData(string localKey, Vector2 point, HintDirection direction, bool isNoCloseByPress,
            Action onClose, string header, string text)
        {
            LocalKey = localKey;
            Point = point;
            Direction = direction;
            IsNoCloseByPress = isNoCloseByPress;
            OnClose = onClose;
            Header = header;
            Text = text;
        }

        /// <summary>
        /// A hint of the uid at the point shifted by shift, shown as the view type.
        /// </summary>
        public HintStatusData(string uid, Transform point, Vector3 shift, HintDirection direction, HintViewType view)
        {
            Uid = uid;
            // The shift is added to the world position, and storing the sum as a Vector2 drops its
            // z value.
            Point = point.position + shift;
            Direction = direction;
            View = view;
        }

        /// <summary>
        /// Points the hint at another uid.
        /// </summary>
        public void ChangeData(string uid)
        {
            Uid = uid;
        }

        /// <summary>
        /// Used with object initializers.
        /// </summary>
        public HintStatusData()
        {
        }
    }
}
