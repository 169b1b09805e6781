/*
 * Turns clicks on a UI object into hint requests for the injected HintStatusManager. Awake
 * registers each instance in a shared static list and makes sure a UISimpleButton exists. Click
 * tests its cases in a fixed order: clicks disabled, hint already showing (close it), cell-as-item
 * mode (look for an upgradable slot under the pointer), and otherwise an optional callback
 * followed by a new HintStatusData. The Set-style methods and Model only store the uid and
 * placement that the next click will read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Survival.Views.HintStatus.Data;
using Zenject;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using Survival.Views.HintStatus.Types;
using Survival.Views.HintStatus.View;

namespace Survival.Views.HintStatus
{
  public class HintStatusComponent : MonoBehaviour
  {
    /// <summary>
    /// Shared by all instances: the first Awake creates it, and each Awake adds its own component.
    /// </summary>
    private static List<HintStatusComponent> _list;

    [SerializeField]
    private string _uid;
    [SerializeField]
    private Transform _point;
    private Vector3 _shift;
    private bool _isCellAsItem = false;
    private Action _onButtonClick;
    private bool _isClickDisable;

    [SerializeField]
    private HintDirection _direction;
    [SerializeField]
    private HintViewType _viewType;

    public string Uid => _uid;
    private UISimpleButton Button => _button;

    private UISimpleButton _button;
    private UIDragItemCell _cell;
    private UIUpgradableResultSlot _slot;

    [HideInInspector]
    public bool IShowNow = false;

    [Inject]
    protected readonly HintStatusManager _hintStatusManager;

    HintStatusData _data;

    private void Awake()
    {
      if (_list == null)
      {
        _list = new List<HintStatusComponent>();
      }

      _list.Add(this);

      // Click is hooked up only when the button is added here; a UISimpleButton already on the
      // object gets no listener from this code.
      _button = gameObject.GetComponent<UISimpleButton>();
      if (_button == null)
      {
        _button = gameObject.AddComponent<UISimpleButton>();
        _button.onPointerUp.AddListener(Click);
      }

      _cell = gameObject.GetComponent<UIDragItemCell>();
    }

    public void Init()
    {

    }

    public void Click()
    {
      // The disable flag is checked before the close case, so a disabled component cannot close
      // its own hint either.
      if (_isClickDisable == true)
      {
        return;
      }

      if (IShowNow == true)
      {
        CloseHint();
        return;
      }

      if (_isCellAsItem == true)
      {
        ClickByCellAsItem();
        return;
      }

      // The callback runs first, and the hint is still built afterwards by ClickForButton.
      if (_onButtonClick != null)
      {
        _onButtonClick.Invoke();
      }

      ClickForButton();
    }

    private void ClickByCellAsItem()
    {
      // The raycast uses Input.mousePosition rather than any event data, and the first hit in the
      // raycast order that carries a UIUpgradableResultSlot wins.
      UnityEngine.EventSystems.PointerEventData pointerData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
      pointerData.position = Input.mousePosition;
      var raycastResults = new List<UnityEngine.EventSystems.RaycastResult>();
      UnityEngine.EventSystems.EventSystem.current.RaycastAll(pointerData, raycastResults);
      _slot = null;
      foreach (var item in raycastResults)
      {
        if (item.gameObject.GetComponent<UIUpgradableResultSlot>())
        {
          // _slot holds only the slot hit on this click; it stays null when nothing is
          // hit.
          _slot = item.gameObject.GetComponent<UIUpgradableResultSlot>();
          break;
        }
      }

      if (_slot != null)
      {
        _slot.ShowHint();
      }
      else
      {
        // This needs a UIDragItemCell on the object that holds an item; the hint uid is taken from
        // the item's Description.
        var uid = _cell.Item.Description;

        // Both branches force HintDirection.Right and keep _shift. If the anchor has moved away
        // from this object, the anchor becomes this object's own transform.
        if (_point.position != transform.position)
        {
          Set(uid, transform, _shift, HintDirection.Right);
          _point.position = transform.position;
          ClickForButton();
        }
        else
        {
          Set(uid, _point, _shift, HintDirection.Right);
          ClickForButton();
        }
      }
    }

    private void CloseHint()
    {
      _hintStatusManager.Close();
    }

    private void OnDisable()
    {
      IShowNow = false;
    }

    /// <summary>
    /// Only stores the values; nothing is shown until the next click builds new data from them.
    /// </summary>
    public void Set(string uid, Transform point, Vector3 shift, HintDirection direction)
    {
      _uid = uid;
      _point = point;
      _shift = shift;
      _direction = direction;
    }

    public void SetCellAsItem()
    {
      _isCellAsItem = true;
    }

    public void SetUid(string uid)
    {
      _uid = uid;
    }

    public void SetHintWithButton(string uid, string localKey, Action onButtonClick, Action<HintStatusDataBase> onHintClick)
    {
      _uid = uid;
      _onButtonClick = onButtonClick;
    }

    public void UnListen()
    {
      _onButtonClick = null;
    }

    /// <summary>
    /// _data is assigned only in ClickForButton, so this needs at least one earlier click.
    /// </summary>
    public void ChangeDataUid(string dataUid)
    {
      _data.ChangeData(dataUid);
    }

    public void SetClickDisable(bool on)
    {
      _isClickDisable = on;
    }

    public void SetButtonTransformDisable(bool on)
    {
      // Passing true disables the UISimpleButton component.
      gameObject.GetComponent<UISimpleButton>().enabled = !on;
    }

    private void OnButtonClick()
    {
      ClickForButton();
    }

    private void ClickForButton()
    {
      // A new data object is built on each show, so values from Set apply to the next show, and
      // this latest object is the one ChangeDataUid edits.
      _data = new HintStatusData(Uid, _point, _shift, _direction, _viewType);
      _hintStatusManager.ShowHintButton(_data);
    }

    /// <summary>
    /// The item the hint tells of (its uid is the hint's); null tells of none.
    /// </summary>
    public Things.Models.Item Model { get => _model; set => _uid = (_model = value) == null ? null : (string)value.Uid; }
    /// <summary>
    /// Assigning Model overwrites any uid given by Set, SetUid or SetHintWithButton.
    /// </summary>
    private Things.Models.Item _model;

    /// <summary>
    /// How long the hint has shown.
    /// </summary>
    public float Timer;
  }
}
