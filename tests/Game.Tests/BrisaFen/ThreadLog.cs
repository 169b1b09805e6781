using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Tests.Library
{
    /// <summary>
    /// The Debug lines logged on the creating thread while it lives: tests of other collections log
    /// in parallel into the same Debug.Lines.
    /// </summary>
    sealed class ThreadLog : IDisposable
    {
        readonly int _thread = Environment.CurrentManagedThreadId;
        public readonly List<string> Lines = new List<string>();

        public ThreadLog() { Debug.Logged += Record; }

        void Record(string line, LogType type)
        {
            if (Environment.CurrentManagedThreadId == _thread) Lines.Add(line);
        }

        public void Dispose() { Debug.Logged -= Record; }
    }
}
