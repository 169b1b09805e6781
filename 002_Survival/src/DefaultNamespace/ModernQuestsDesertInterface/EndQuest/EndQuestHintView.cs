/*
 * Hint popup that Show activates with a deadline. Update feeds the visibility flag to the animator
 * and deactivates the object once real time passes the deadline. Hide only clears the flag.
 */
using System;
using Acme.Gui.Controllers;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernQuestsDesertInterface.EndQuest {
  [RequireComponent(typeof(Canvas))]
  public class EndQuestHintView : MonoBehaviour {
    [SerializeField] private float _timeToShow;
    [SerializeField] private Animator _animator;
    [SerializeField] private UISimpleButton _buttonGetReward;
    [SerializeField] private QuestRewardView _reward;
    [Inject] private WindowsController _windows;

    private bool _isVisible;
    private float _endTime;

    public void Set(string icon, int quantity) {
      _reward.Set(icon, quantity);
    }

    public void Show() {
      _isVisible = true;
      // Real time ignores timeScale: with Show at 100 s and _timeToShow 5, the object is
      // deactivated on the first frame at or after 105 s.
      _endTime = Time.realtimeSinceStartup + _timeToShow;
      SetCurrentCanvas();
      gameObject.SetActive(true);
    }

    public void Hide() {
      _isVisible = false;
    }

    public void Listen(Action onGetReward) {
      _buttonGetReward.Listen(onGetReward);
      _buttonGetReward.AddClick(Hide);
    }

    private void Update() {
      _animator.SetBool("Visible", _isVisible);
      if (gameObject.activeSelf && Time.realtimeSinceStartup >= _endTime) {
        gameObject.SetActive(false);
      }
    }

    private void SetCurrentCanvas() {
      // Draws one above the current window, so a window value of 3 gives sorting order 4.
      GetComponent<Canvas>().sortingOrder = (int)_windows.CurrentWindow.Value + 1;
    }
  }
}
