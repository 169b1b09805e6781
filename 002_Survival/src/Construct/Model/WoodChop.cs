using UnityEngine;

namespace Construct.Model {
    /// <summary>
    /// Plays two particle systems for wood-chopping; both are assigned in the inspector.
    /// </summary>
    public class WoodChop : MonoBehaviour {
        [SerializeField]
        private ParticleSystem _chops;
        [SerializeField]
        private ParticleSystem _chops2;
        private bool _play;

        public void Show(Vector3 pos) { }
        public void ShowConstructions(bool show) { }

        /// <summary>
        /// The wood left where the chop lands, shown once it has landed.
        /// </summary>
        public GameObject Deposit;
    }
}
