using UnityEngine; using UnityEngine.UI;

namespace Survival.Widgets {
/// <summary>
/// Reward cell showing an icon and an amount; Set takes both as strings and does nothing.
/// </summary>
public class UIIslandRewardCell : MonoBehaviour {
    [SerializeField]
    private Image _image;

    [SerializeField]
    private Text _count;

    [SerializeField]
    private CanvasGroup _canvas;

    public void Set(string icon, string amount) { }

    /// <summary>
    /// Shows the cell (or hides it) with the icon and amount; the amount's text is _text.
    /// </summary>
    public void Set(bool visible, string icon, string amount) {
        gameObject.SetActive(visible);
        Set(icon, amount);
    }

    public Text _text => _count;
}
}
