using System;
using InteractableInterface.StandartView;
using Things.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Survival.Widgets {
/// <summary>
/// Recipe slot with locked, premium and selected states; its method bodies are empty.
/// </summary>
public class UIRecipeUpgradableSlot : MonoBehaviour, IPointerClickHandler {
    [SerializeField]
    protected CanvasGroup _alpha;

    [SerializeField]
    private Image _icon;

    [SerializeField]
    private Image _selection;

    [SerializeField]
    private Image _star;

    [SerializeField]
    private Image _premium;

    [SerializeField]
    private Text _name;

    [SerializeField]
    private GameObject _back;

    [SerializeField]
    private GameObject _lockBack;

    [SerializeField]
    private Animator _textAnimator;

    [SerializeField]
    private InteractableSelecter _selecter;

    private int _index;

    private Action<int> _onSelect;

    private Item _item;

    /// <summary>
    /// Takes separate flags for premium recipe and premium enabled, so a premium recipe can be
    /// shown while premium is off.
    /// </summary>
    public void Set(string header, string icon, bool isAvailable, bool isPremiumRecipe, bool isPremiumEnable, Item item) { }

    private void SetLock(bool lockRecipe) { }

    private void InitAdditionalComponents(Item item) { }

    /// <summary>
    /// Always returns null, whatever item was passed to Set.
    /// </summary>
    public Item GetItem() {
        return null;
    }

    public void Listen(int index, Action<int> onSelect) { }

    public void ShowText(int anim) { }

    public void Flash(bool show) { }

    public void Unlisten() { }

    public void Select() { }

    public void Deselect() { }

    /// <summary>
    /// Virtual so subclasses can replace the click behaviour.
    /// </summary>
    public virtual void OnPointerClick(PointerEventData eventData) { }
}
}
