// Stand-in for Fluid Behavior Tree (CleverCrow.Fluid.BTs): the task status and the tree a monster
// ticks each frame. The tree keeps the variables set on it; it holds no tasks, so a tick does nothing.
using System.Collections.Generic;
using UnityEngine;

namespace CleverCrow.Fluid.BTs.Tasks
{
    public enum TaskStatus { Success, Failure, Continue }
}

namespace CleverCrow.Fluid.BTs.Trees
{
    public class BehaviorTree : MonoBehaviour
    {
        readonly Dictionary<string, object> _variables = new Dictionary<string, object>();
        /// <summary>The tree holds no tasks here, so a tick has nothing to run.</summary>
        public void Tick() { }
        public void SetVariable(string name, object value) { _variables[name] = value; }
        public void SetBoolVariable(string name, bool value) { _variables[name] = value; }
    }
}
