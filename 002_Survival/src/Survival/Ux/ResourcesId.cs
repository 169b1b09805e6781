/*
 * Marks a harvestable spot in the scene. The spot registers itself with the resource manager on
 * injection and switches between its full and empty visuals.
 */
using UnityEngine;
using Zenject;

namespace Survival.Ux
{
    public class ResourcesId : MonoBehaviour
    {
        [SerializeField] private string _uid;
        [SerializeField] private string _resource;
        [SerializeField] private GameObject _full, _empty;
        
        /// <summary>
        /// Zenject calls this while injecting the component, so registration happens without any
        /// explicit call.
        /// </summary>
        [Inject]
        private void Register(ResourcesManager manager)
        {
            manager.Register(this);
        }

        /// <summary>
        /// Each object is checked before use, so either visual may be left unassigned.
        /// </summary>
        public void Full()
        {
            if (_full) _full.SetActive(true);
            if (_empty) _empty.SetActive(false);
        }

        public void Empty()
        {
            if (_full) _full.SetActive(false);
            if (_empty) _empty.SetActive(true);
        }

        public string Uid => _uid;
        public string Resource => _resource;
    }
}
