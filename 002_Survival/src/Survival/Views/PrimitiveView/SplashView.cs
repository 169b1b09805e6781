/*
 * Shows an item-received splash. It hides every sub-message, activates and enables the item
 * Animator, sets the icon through SetImage and writes a fixed title. Two seconds later, a DOTween
 * delayed call disables and hides the Animator.
 */
using DG.Tweening;
using Survival.Views.PrimitiveView.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.PrimitiveView
{
  public partial class SplashView : MonoBehaviour
  {
    [SerializeField, Header("View")]
    private Animator _animItem;
    [SerializeField]
    private Image _itemImage;
    [SerializeField]
    private Text _itemTitle;
    [SerializeField]
    private Text _itemDescription;
    [SerializeField]
    private SubMessage[] _messages;

    public bool IsAnimate()
    {
      return true;
    }

    public void ShowItemGet(ItemAdd item)
    {
      DisableAllSubs();
      _animItem.gameObject.SetActive(true);
      _animItem.enabled = true;

      SetImage(_itemImage, item.Icon);

      var localize = "Тестер: Нет";
      _itemTitle.text = localize;

      // A second call within two seconds does not cancel the first timer, so the earlier timer
      // hides the newer splash.
      DOVirtual.DelayedCall(2f, () =>
      {
        _animItem.enabled = false;
        _animItem.gameObject.SetActive(false);
      });
    }

    private void DisableAllSubs()
    {
      // _messages must be assigned; an empty array hides nothing.
      foreach (var item in _messages)
      {
        item.gameObject.SetActive(false);
      }
    }

    /// <summary>
    /// The cursor, hidden while the splash covers the screen.
    /// </summary>
    public GameObject _cursor;
  }
}
