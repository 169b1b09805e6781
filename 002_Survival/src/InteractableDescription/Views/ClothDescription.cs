/*
 * Shows a detail card for a selected cloth item. Init anchors the card to a target through
 * DescriptionGrower, fills the title, text and an icon loaded from Resources by path, and shows up
 * to five effect entries. It also shows the selected item's count from SelectionManager and shows
 * the Repair and Equip buttons only when their callbacks are given. Start wires the buttons once;
 * later clicks call whichever callbacks the latest Init stored. Init ends by passing the canCancel
 * handle to CursorModeSwitcher, and Hide runs the base hide before the stored onHide callback.
 */
using System;
using System.Collections.Generic;
using Acme.Localization.Controllers;
using Cysharp.Text;
using InteractableDescription.Enums;
using InteractableDescription.Views.Helpers;
using Survival.Controllers;
using Survival.Scales.DataBase;
using Survival.Widgets.UI.Button;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace InteractableDescription.Views;

public class ClothDescription : BaseDescription
{
	[Inject]
	private SelectionManager _selectionManager;

	[Inject]
	private LocalizationManager _localization;

	[SerializeField]
	private Text _title;

	[SerializeField]
	private Text _text1;

	[SerializeField]
	private Image _icon;

	[SerializeField]
	private Text _count;

	[SerializeField]
	private UISimpleButton _buttonRemove;

	[SerializeField]
	private UISimpleButton _buttonClose;

	[SerializeField]
	private UISimpleButton _buttonOk;

	[SerializeField]
	private UISimpleButton _buttonRepair;

	[SerializeField]
	private UISimpleButton _buttonEquip;

	[SerializeField]
	private EffectInfoView[] _effectViews;

	private Action _onHide;

	private Action _onMake;

	private Action _onRepair;

	private Action _onEquip;

	public override DescriptionType Type { get; }

	/// <summary>
	/// Listeners are added once per component lifetime, so calling Init again must not re-add them;
	/// Repair and Equip read the callback fields at click time rather than capturing them here.
	/// </summary>
	private void Start()
	{
		_icon.color = Color.white;
		_buttonOk.ButtonClicked.AddListener(Hide);
		_buttonClose.ButtonClicked.AddListener(Hide);
		_buttonRemove.ButtonClicked.AddListener(Remove);
		_buttonRepair.ButtonClicked.AddListener(Repair);
		_buttonEquip.ButtonClicked.AddListener(Equip);
	}

	private void ListenBack(Action close)
	{
		ReInputOptimizer.IUIInputLayerHandle cancel = ReInputOptimizer.disableCancel;
		CursorManager.ConfinedState confinedState = CursorManager.ConfinedState.Visible;
		CursorManager.LockedState lockedState = CursorManager.LockedState.LockedAndInvisible;
		CursorManager.CursorModeSwitcher(ref cancel, ref confinedState, ref lockedState);
		base.Hide();
		close?.Invoke();
	}

	private void Remove()
	{
		_selectionManager.RepairTarget();
		UpdateCount();
	}

	private void Find()
	{
		Hide();
		_ = TimeScaleController.IsPaused;
		TimeScaleController.UwPause();
		_selectionManager.Pin();
	}

	/// <summary>
	/// Each call overwrites all card state, including the callbacks, so a card reused for another
	/// item keeps nothing from the previous one except effect views that SetEffects hides again.
	/// Passing null for onRepair or onEquip both hides that button and leaves its click handler a
	/// no-op.
	/// </summary>
	public void Init(string title, string text1, string icon, RectTransform target, List<WindowView> effects, bool canDrop = true, Action onHide = null, bool moveable = false, Action onRepair = null, Action onEquip = null)
	{
		GetComponent<DescriptionGrower>().SetTarget(target, (RectTransform)transform);
		_text1.text = text1;
		_icon.sprite = Resources.Load<Sprite>(icon);
		_title.text = title;
		_onHide = onHide;
		_buttonRepair.SetActive(onRepair != null);
		_buttonEquip.SetActive(onEquip != null);
		SetEffects(effects);
		UpdateCount();
		// With canDrop false the Remove button is tinted grey (132,143,145) and its Button is made
		// non-interactable, so the greying and the blocked click always change together.
		_buttonRemove.color = canDrop ? Color.white : (Color)new Color32(132, 143, 145, 255);
		_buttonRemove.GetComponent<Button>().interactable = canDrop;
		_onRepair = onRepair;
		_onEquip = onEquip;
		ReInputOptimizer.IUIInputLayerHandle cancel = ReInputOptimizer.canCancel;
		CursorManager.ConfinedState confinedState = CursorManager.ConfinedState.Visible;
		CursorManager.LockedState lockedState = CursorManager.LockedState.UnlockedAndInvisible;
		CursorManager.CursorModeSwitcher(ref cancel, ref confinedState, ref lockedState);
	}

	/// <summary>
	/// Shows min(effects.Count, 5) effect views and hides the rest. For example, 7 effects fill
	/// views 0–4 and hide views 5 and up, while 2 effects fill views 0–1 and hide the others. The
	/// effect-view array needs at least as many entries as are shown, every shown effect must be an
	/// IBuffable or the cast throws, and a null list throws on Count.
	/// </summary>
	private void SetEffects(List<WindowView> effects)
	{
		if (effects.Count > 0)
		{
			int shownCount = Mathf.Clamp(effects.Count, 0, 5);
			using (Utf16ValueStringBuilder builder = ZString.CreateStringBuilder())
			{
				for (int i = 0; i < shownCount; i++)
				{
					_effectViews[i].SetActive(active: true);
					// Only a background-capable effect after the first gets a leading newline, so
					// the first line never starts blank. The builder is cleared on both paths, so
					// each view gets only its own text.
					if (effects[i] is ICanAddToBackground && i > 0)
					{
						builder.Clear();
						builder.Append("\n");
						builder.Append(effects[i].DescriptionText);
					}
					else
					{
						builder.Clear();
						builder.Append(effects[i].DescriptionText);
					}
					_effectViews[i].SetEffect((IBuffable)effects[i], builder.ToString());
				}
				for (int j = shownCount; j < _effectViews.Length; j++)
				{
					_effectViews[j].Hide();
				}
				// Returning here skips the hide-all loop below, which runs only for an empty list.
				return;
			}
		}
		for (int k = 0; k < _effectViews.Length; k++)
		{
			_effectViews[k].Hide();
		}
	}

	private void UpdateCount()
	{
		// The count is read live from the selection, for example 3 becomes "X3", so it reflects
		// the stack after a Remove.
		_count.text = "X" + _selectionManager.LookData.Count;
	}

	/// <summary>
	/// Ok and Close both route here, and the base hide runs before the caller's onHide so the
	/// callback sees the card already closed.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		_onHide?.Invoke();
	}

	private void Make()
	{
		_onMake?.Invoke();
	}

	private void Repair()
	{
		_onRepair?.Invoke();
	}

	private void Equip()
	{
		_onEquip?.Invoke();
	}

	/// <summary>
	/// The cloth's card from its name, text, icon, kind and uid.
	/// </summary>
	public void Init(string title, string text1, string icon, RectTransform target, string kind, Action onHide, string uid, List<WindowView> effects, bool isForUse) =>
		Init(title, text1, icon, target, effects ?? new List<WindowView>(), true, onHide);
}
