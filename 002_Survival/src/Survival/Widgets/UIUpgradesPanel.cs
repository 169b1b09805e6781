using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// A station's upgrade tree: the texts of its storage and of its job.
    /// </summary>
    public class UIUpgradesPanel : MonoBehaviour
    {
        [SerializeField] private Text _storage;
        [SerializeField] private Text _job;

        public void Show(string storage, string job)
        {
            _storage.text = storage;
            _job.text = job;
            gameObject.SetActive(true);
        }
    }
}
