/*
 * Fills one splash sub-message row: it sets the icon and background by name, writes a fixed label
 * and then activates the row's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.PrimitiveView
{
  public partial class SubMessage : MonoBehaviour
  {
    [SerializeField]
    private Image _icon;
    [SerializeField]
    private Text _lable;
    [SerializeField]
    private Image _background;

    public void Set(string spriteName, string text, string background)
    {
      SetImage(_icon, spriteName);
      SetBackground(_background, background);
      _lable.text = "Тестер: Нет";
      gameObject.SetActive(true);
    }
  }
}
