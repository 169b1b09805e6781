/*
 * Toggles a single child object that marks one day in the sequence as reached.
 */
using UnityEngine;

namespace DefaultNamespace.ModernQuestsDesertInterface.PrizeSequence {
  public class SequenceDayView : MonoBehaviour {
    [SerializeField] private GameObject _enabled;

    public void Enable(bool isEnable) {
      _enabled.SetActive(isEnable);
    }
  }
}
