/*
 * Keeps one current hint view and the uid shown last. A second request for the same uid while that
 * view is active closes the hint instead of reopening it. Show uses a HintStatusView loaded from
 * resources on first need for Place and Status. ShowHintButton uses a HintWithButtonView for
 * Status and the plain view otherwise. Init hides the view being replaced before switching, and it
 * also keeps a set of raised status uids.
 */
using Acme.Localization.Controllers;
using Survival.Views.HintStatus.Data;
using Survival.Views.HintStatus.Types;
using Survival.Views.HintStatus.View;
using System;
using UnityEngine;
using Zenject;

namespace Survival.Views.HintStatus
{
  public class HintStatusManager
  {
    /// <summary>
    /// Each view is cached after its first load and reused by later calls.
    /// </summary>
    private HintStatusView _view;
    private HintWithButtonView _viewButton;
    private IHintStatusView _iView;

    private readonly LocalizationManager _localizationManager;
    private string _previous;

    public void ShowStatus(Vector2 point, string uid, HintDirection direction, bool noCloseByPress = false)
    {
      Show(point, uid, direction, HintType.Status, noCloseByPress : noCloseByPress);
    }

    public void Show(Vector2 point, string uid, HintDirection direction, HintType type, HintViewType viewType = HintViewType.Base, Action onClose = null, bool noCloseByPress = false)
    {
      // Toggle rule, traced: Show("a") and then Show("a") again while the view is active closes
      // it; Show("b") instead replaces the content.
      if (_previous == uid && _iView != null && _iView.GameObject.activeSelf == true)
      {
        Close();
        return;
      }

      _previous = uid;
      IHintStatusView iView;
      var text = "";
      var header = "";
      switch (type)
      {
        case HintType.Place:
          if (_view == null)
          {
            _view = ResourceLoad.LoadObject<HintStatusView>("UI/Hint/HintView");
          }
          if (_view == null)
          {
            return;
          }
          iView = _view;
          GetTypeText(uid, type, ref header, ref text);
          break;
        case HintType.Status:
          if (_view == null)
          {
            _view = ResourceLoad.LoadObject<HintStatusView>("UI/Hint/HintView");
          }
          if (_view == null)
          {
            return;
          }
          iView = _view;
          GetStatusText(uid, ref header, ref text);
          break;
        // HintType values other than Place and Status show nothing.
        default:
          return;
      }

      // Init rejects only a null view.
      if (Init(uid, iView) == false)
      {
        return;
      }

      iView.Show(viewType, header, text, point, direction, onClose: onClose, noCloseByPress: noCloseByPress);
    }

    public void ShowHintButton(HintStatusData data)
    {
      if (_previous == data.Uid && _iView != null && _iView.GameObject.activeSelf == true)
      {
        Close();
        return;
      }

      _previous = data.Uid;
      var type = data.Type;
      IHintStatusView iView;
      var text = "";
      var header = "";
      switch (type)
      {
        // Uses _view as it is, with no load. Until an earlier Show has loaded it, Init rejects the
        // null view and nothing appears.
        case HintType.Place:
          type = data.Type;
          iView = _view;
          GetTypeText(data.Uid, type, ref header, ref text);
          break;
        case HintType.Status:
          if (_viewButton == null)
          {
            // Loaded once and kept in _viewButton for later Status hints.
            _viewButton = ResourceLoad.LoadDontDestroy<HintWithButtonView>("UI/HintButton/HintWithButton");
          }
          if (_viewButton == null)
          {
            return;
          }
          iView = _viewButton;
          GetStatusText(data.Uid, ref header, ref text);
          break;
        default:
          type = data.Type;
          iView = _view;
          GetTypeText(data.Uid, type, ref header, ref text);
          break;
      }

      if (Init(data.Uid, iView) == false)
      {
        return;
      }

      // The close callback unshows the same view that was shown.
      iView.Show(data.View, header, text, data.Point, data.Direction,
        onClose: () => iView.Unshow());
    }

    /// <summary>
    /// Leaves _iView in place, so a later Init still hides it before switching; does nothing when
    /// no view was ever shown.
    /// </summary>
    public void Close()
    {
      if (_iView == null)
      {
        return;
      }

      _iView.Unshow();
    }

    private bool Init(string uid, IHintStatusView iView)
    {
      if (iView == null)
      {
        return false;
      }

      // Deactivating the old view's GameObject keeps only one hint visible when the kind of view
      // changes.
      if (_iView != null)
      {
        _iView.GameObject.SetActive(false);
      }
      _iView = iView;

      _iView.OnClose -= null;
      // Clearing _previous on close lets the same uid open again rather than toggle shut.
      _iView.OnClose += () => _previous = null;

      return true;
    }

    private void GetTypeText(string uid, HintType type, ref string header, ref string text)
    {
      switch (type)
      {
        case HintType.Place:
          break;
      }
    }

    private void GetStatusText(string uid, ref string header, ref string text)
    {
    }

    private readonly System.Collections.Generic.HashSet<string> _statuses = new System.Collections.Generic.HashSet<string>();

    /// <summary>
    /// The hint statuses raised by uid (a panel's blink): raised, asked about, dropped.
    /// </summary>
    public void Update(string uid) => _statuses.Add(uid);

    /// <summary>
    /// A null uid returns false without a lookup.
    /// </summary>
    public bool Has(string uid) => uid != null && _statuses.Contains(uid);

    /// <summary>
    /// Removing a uid that is not in the set does nothing, and adding a duplicate in Update keeps a
    /// single entry.
    /// </summary>
    public void Delete(string uid) => _statuses.Remove(uid);

    /// <summary>
    /// A status hint by its uid, shown at a place of the screen.
    /// </summary>
    public string Create(string uid) => uid;

    /// <summary>
    /// Anchors a status hint at the right edge of the screen, at half height, opening to the left.
    /// For example, 1920x1080 gives (1920, 540).
    /// </summary>
    public void SetVisible(HintStatusType place, string uid) =>
      ShowStatus(new Vector2(Screen.width, Screen.height / 2f), uid, HintDirection.Left);
  }
}
