using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game.Tests.Library
{
    /// <summary>The Debug lines logged since it was made (tests run one at a time).</summary>
    sealed class LogSince : IDisposable
    {
        readonly int _start = Debug.Lines.Count;

        public List<string> Lines { get { return Debug.Lines.Skip(_start).ToList(); } }

        public void Dispose() { }
    }
}
