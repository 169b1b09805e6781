using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.ModernShop.Other
{
    public class RedMarkerShop : MonoBehaviour
    {
        [SerializeField] private Text _txt;

        public void Show(int mark)
        {
            _txt.text = mark < 99 ? mark.ToString() : "99+";
        }

        /// <summary>
        /// The mark is shown while the bar that holds it listens.
        /// </summary>
        public void Listen()
        {
            gameObject.SetActive(true);
        }

        public void Unlisten()
        {
            gameObject.SetActive(false);
        }
    }
}
