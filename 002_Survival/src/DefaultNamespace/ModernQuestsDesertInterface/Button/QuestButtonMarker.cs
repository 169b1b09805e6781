/*
 * Shows a quest count badge driven by the injected counter, subscribing in Start and unsubscribing
 * in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.ModernQuestsDesertInterface.Button {
  public class QuestButtonMarker : MonoBehaviour {
    [SerializeField] private Text _count;
    [SerializeField] private GameObject _go;
    [Inject] private QuestsCounter _questsCounter;

    private void Start() {
      _questsCounter.Listen(OnChange);
    }

    private void OnChange(int count) {
      // A count of 0 or less hides the badge object, though the text is still set.
      _go.SetActive(count > 0);
      _count.text = count.ToString();
    }

    private void OnDestroy() {
      _questsCounter.UnListen(OnChange);
    }
  }
}
