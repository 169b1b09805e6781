using Survival;
using UnityEngine;
using Zenject;

namespace Construct.Model
{
    /// <summary>
    /// Links a scene object to its Section data. Uid, Element and Level read from the section info.
    /// </summary>
    public class ConstructionInstance : MonoBehaviour
    {
        [SerializeField] private Section _section;

        public string Uid => _section.Uid;

        public string Element => _section.Element;

        public Section Section => _section;

        /// <summary>
        /// Returns this so calls can be chained after creation.
        /// </summary>
        public ConstructionInstance Set(Section section)
        {
            _section = section;

            return this;
        }

        /// <summary>
        /// Destroys the whole GameObject. Unity carries this out at the end of the frame, not
        /// immediately.
        /// </summary>
        public void Destroy()
        {
            Destroy(gameObject);
        }


        public void LevelUp()
        {
        }

        public int Level => _section.Level;

        /// <summary>
        /// The layer the construction stands on (a raft's or a stair's).
        /// </summary>
        public int Layerr => gameObject.layer;

        /// <summary>
        /// An enemy's damage breaks the construction.
        /// </summary>
        public void DestroyObject(Survival.Signals.Damage damage) => Destroy();
    }
}
