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

    /// <summary>
    /// A click selects the recipe, or tells of its level too low where it is locked.
    /// </summary>
    public void Listen(Action onSelect, Action onLowLevel) =>
        Listen(_index, i => (_lockBack != null && _lockBack.activeSelf ? onLowLevel : onSelect)());

    /// <summary>
    /// The name blinks (or stops); flashes once.
    /// </summary>
    public void Blink(bool blink) => _textAnimator.SetBool("Blink", blink);

    public void Flash() => Flash(true);

    /// <summary>
    /// The recipe's name, its entry at the station (unlocked from 0 up) and its place.
    /// </summary>
    public void Set(string header, Survival.Models.LongEntry entry, int index, Item item, string icon)
    {
        _index = index;
        Set(header, icon, entry == null || entry.Value >= 0, false, false, item);
    }
}
}
