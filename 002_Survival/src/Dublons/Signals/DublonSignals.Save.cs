using System;
using UnityEngine;

namespace Dublons.Signals
{
    public partial class DublonSignals
    {
        /// <summary>
        /// Told where the player was put, and what the first start gave.
        /// </summary>
        public event Action<Vector3> PositionRegistered;
        public event Action<object> InfoAdded;

        public void RegisterPosition(Vector3 position) => PositionRegistered?.Invoke(position);

        public void AddInfo(object info) => InfoAdded?.Invoke(info);
    }
}
