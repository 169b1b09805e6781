using UnityEngine;

namespace InteractableDescription.Models
{
    /// <summary>
    /// The keys an object on the map is known by, one for each kind of look-up.
    /// </summary>
    public class IdProvider : MonoBehaviour
    {
        [SerializeField] private string[] _ids = new string[0];

        public string Get(int kind) => _ids[kind];
    }
}
