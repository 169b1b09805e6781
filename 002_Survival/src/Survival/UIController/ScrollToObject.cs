namespace Survival.UIController
{
  using UnityEngine;
  using UnityEngine.UI;

  /// <summary>
  /// Scrolls a list to an object: the panel the list scrolls in, and how many rows stand around the
  /// focused one (below 0, no scroll).
  /// </summary>
  public class ScrollToObject : MonoBehaviour
  {
    [SerializeField] private RectTransform _targetPanel;
    [SerializeField] private int _focused = -1;

    public RectTransform TargetPanel => _targetPanel;
    public int Focused => _focused;

    /// <summary>
    /// Scrolls the panel so the target row stands at its top.
    /// </summary>
    public void SetScrollPosition(RectTransform target) =>
      _targetPanel.anchoredPosition = new Vector2(_targetPanel.anchoredPosition.x, -target.anchoredPosition.y);
  }
}
