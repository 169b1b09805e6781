using UnityEngine;

namespace Survival.Signals
{
    /// <summary>
    /// Turns the player's view to a point for the given time.
    /// </summary>
    public class PlayerLookAt : Signal<Vector3, float>
    {
        /// <summary>
        /// Turns the view to the point at once.
        /// </summary>
        public void LookAtCreateVector(Vector3 point) => Invoke(point, 0f);

        /// <summary>
        /// The object the view is turned to, with its id and description; none until ShowTarget.
        /// </summary>
        public Transform Data { get; private set; }

        public string TargetId { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// Turns the view to a target: to its transform's position raised by the offset.
        /// </summary>
        public void ShowTarget(string id, Transform target, string description, Vector3 offset)
        {
            TargetId = id;
            Data = target;
            Description = description;
            Invoke(target.position + offset, 0f);
        }

        private readonly System.Collections.Generic.Dictionary<System.Action, System.Action<Vector3, float>> _byTurn =
            new System.Collections.Generic.Dictionary<System.Action, System.Action<Vector3, float>>();

        /// <summary>
        /// Hears each turn of the view, wherever it goes.
        /// </summary>
        public void Listen(System.Action listener)
        {
            if (!_byTurn.ContainsKey(listener))
                Listen(_byTurn[listener] = (point, time) => listener());
        }

        public void Unlisten(System.Action listener)
        {
            if (_byTurn.Remove(listener, out var heard))
                Unlisten(heard);
        }
    }
}
