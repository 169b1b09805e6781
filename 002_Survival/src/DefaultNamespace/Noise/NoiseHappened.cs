using DefaultNamespace.Noise.Data;
using Survival.Signals;
using UnityEngine;

namespace DefaultNamespace.Noise
{
    /// <summary>
    /// A noise of this type happened.
    /// </summary>
    public class NoiseHappened : Signal<NoiseType>
    {
        /// <summary>Where the last noise was made (on the ground, y = 0).</summary>
        public Vector3 Location { get; private set; }

        /// <summary>A bait makes its noise at a point of the ground.</summary>
        public void SetLocation(float x, float z) => Dispatch(new Vector3(x, 0, z), NoiseType.Bait);

        /// <summary>The player moved, making noise where it stands.</summary>
        public void Dispatch(Vector3 position) => Dispatch(position, NoiseType.Move);

        public void Dispatch(NoiseInfo info) => Dispatch(info.Position, info.Type);

        private void Dispatch(Vector3 position, NoiseType type)
        {
            Location = position;
            Fire(type);
        }

        /// <summary>
        /// The player, and the drop container last opened, near which a thing thrown out falls; a thing
        /// thrown out lies where it fell.
        /// </summary>
        public MonoBehaviour LastPlayer => Player.Player.I;

        public MonoBehaviour LastContainer { get; set; }

        public void ThrowMesh(Vector3 position, Things.Models.Item item) => new GameObject(item.Uid).transform.position = position;
    }
}
