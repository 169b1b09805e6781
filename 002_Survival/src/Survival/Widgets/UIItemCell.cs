using System;
using Containers.Models;
using Survival.Weapon.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets {
/// <summary>
/// Inventory cell that reports clicks either with its index or without arguments, depending on
/// which Listen overload was used.
/// </summary>
public class UIItemCell : MonoBehaviour, IPointerClickHandler {
    [SerializeField]
    protected Image _icon;

    [SerializeField]
    protected Image _background;

    [SerializeField]
    private Slider _health;

    [SerializeField]
    private Image _bar;

    [SerializeField]
    protected Gradient _healthColor;

    [SerializeField]
    protected Text _amount;

    [SerializeField]
    private GameObject _weaponIcons;

    /// <summary>
    /// Index passed back through the indexed click callback, so one handler can serve a whole grid.
    /// </summary>
    private int _index;

    private Action<int> _onClickInt;

    private Action _onClick;

    /// <summary>
    /// Only this class can change the selection flag; subclasses may read it.
    /// </summary>
    protected bool IsSelected { get; private set; }

    /// <summary>
    /// Filled by Zenject injection, so it is null on instances that were not created or injected
    /// through the container.
    /// </summary>
    [Inject]
    private WeaponModels _weapons;

    public void Listen(int index, Action<int> onClick) { }

    public virtual void Listen(Action onClick) { }

    public virtual void Unlisten() { }

    /// <summary>
    /// Durability bar; _healthColor is a Gradient, which is sampled by a value from 0 to 1.
    /// </summary>
    private void RefreshHealth(float durability) { }

    public void OnPointerClick(PointerEventData eventData) { }

    protected virtual void OnClick() { }

    public virtual void Set(Cell cell) { }

    public virtual void Clear() { }

    public virtual void Select() { }

    public virtual void Deselect() { }

    /// <summary>
    /// Where the cell is parked while its display has no use for it.
    /// </summary>
    public Transform _container;

    /// <summary>
    /// Shown while the cell is selected; the button's highlighted and pressed sprites follow the selection.
    /// </summary>
    [SerializeField] protected GameObject SelectionMark;
    [SerializeField] protected Button _button;
    [SerializeField] protected Sprite _selected, _unselected;
}
}
