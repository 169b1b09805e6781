/*
 * Shows a detail card for a selected inventory item, without effect entries. Init anchors the
 * card, fills the title, text, icon and live count, and shows Make, Repair and Equip only when the
 * matching callback is supplied. canDrop enables and tints the Find and Remove buttons together.
 * Find closes the card, calls TimeScaleController.UwPause and pins the selection. Activate resets
 * the Buttons and Effects lists and the text font sizes, and Refresh re-reads the count.
 */
using System;
using Acme.Localization.Controllers;
using InteractableDescription.Enums;
using Survival.Controllers;
using Survival.Widgets.UI.Button;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace InteractableDescription.Views;

public class ItemDescription : BaseDescription
{
	[Inject]
	private SelectionManager _selectionManager;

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
	private UISimpleButton _buttonFind;

	[SerializeField]
	private UISimpleButton _buttonClose;

	[SerializeField]
	private UISimpleButton _buttonOk;

	[SerializeField]
	private UISimpleButton _buttonMake;

	[SerializeField]
	private UISimpleButton _buttonRepair;

	[SerializeField]
	private UISimpleButton _buttonEquip;

	private Action _onHide;

	private Action _onMake;

	private Action _onRepair;

	private Action _onEquip;

	public override DescriptionType Type { get; }

	/// <summary>
	/// Each button is bound once; Make, Repair and Equip forward to the callback fields current at
	/// click time, so Init can swap them without rebinding.
	/// </summary>
	private void Start()
	{
		_icon.color = Color.white;
		_buttonOk.ButtonClicked.AddListener(Hide);
		_buttonClose.ButtonClicked.AddListener(Hide);
		_buttonFind.ButtonClicked.AddListener(Find);
		_buttonRemove.ButtonClicked.AddListener(Remove);
		_buttonRepair.ButtonClicked.AddListener(Repair);
		_buttonMake.ButtonClicked.AddListener(Make);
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

	/// <summary>
	/// Hide runs first, so the onHide callback fires before the unpause and the pin.
	/// </summary>
	private void Find()
	{
		Hide();
		_ = TimeScaleController.IsPaused;
		TimeScaleController.UwPause();
		_selectionManager.Pin();
	}

	/// <summary>
	/// A null onMake, onRepair or onEquip hides that button and makes its click a no-op, so
	/// visibility and behaviour always match. Each call overwrites all previous callbacks and
	/// states.
	/// </summary>
	public void Init(string title, string text1, string icon, RectTransform target, bool canDrop = true, Action onMake = null, Action onHide = null, bool moveable = false, Action onRepair = null, Action onEquip = null)
	{
		GetComponent<DescriptionGrower>().SetTarget(target, (RectTransform)transform);
		_text1.text = text1;
		_icon.sprite = Resources.Load<Sprite>(icon);
		_title.text = title;
		_onHide = onHide;
		_onMake = onMake;
		_buttonMake.SetActive(onMake != null);
		_buttonRepair.SetActive(onRepair != null);
		_buttonEquip.SetActive(onEquip != null);
		UpdateCount();
		// Both canDrop-driven buttons get the same tint and interactable flag. For example,
		// canDrop false gives both grey (132,143,145) and unclickable, and true gives both white
		// and clickable.
		_buttonFind.color = canDrop ? Color.white : (Color)new Color32(132, 143, 145, 255);
		_buttonRemove.color = canDrop ? Color.white : (Color)new Color32(132, 143, 145, 255);
		_buttonFind.GetComponent<Button>().interactable = canDrop;
		_buttonRemove.GetComponent<Button>().interactable = canDrop;
		_onRepair = onRepair;
		_onEquip = onEquip;
		ReInputOptimizer.IUIInputLayerHandle cancel = ReInputOptimizer.canCancel;
		CursorManager.ConfinedState confinedState = CursorManager.ConfinedState.Visible;
		CursorManager.LockedState lockedState = CursorManager.LockedState.UnlockedAndInvisible;
		CursorManager.CursorModeSwitcher(ref cancel, ref confinedState, ref lockedState);
	}

	/// <summary>
	/// Reads the selection's current count each time, for example 12 becomes "X12", so Remove and
	/// Refresh show the updated stack.
	/// </summary>
	private void UpdateCount()
	{
		_count.text = "X" + _selectionManager.LookData.Count;
	}

	/// <summary>
	/// Ok, Close and Find all pass through here, so onHide runs on every close path.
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
	/// The card's buttons and effect lines, laid anew by Activate (its title's and text's sizes, the
	/// icon's size and whether the thing can be dropped from it).
	/// </summary>
	public readonly System.Collections.Generic.List<(string Title, string Text, string Kind, Action OnClick)> Buttons = new System.Collections.Generic.List<(string, string, string, Action)>();
	public readonly System.Collections.Generic.List<(string Text, string Icon)> Effects = new System.Collections.Generic.List<(string, string)>();
	/// <summary>
	/// True exactly when the Make button was made visible by the latest Init.
	/// </summary>
	public bool HasCraft => _onMake != null;

	/// <summary>
	/// Calls the parameterless Activate, then empties both lists so entries from an earlier item
	/// are not carried over, then applies the title and text font sizes.
	/// </summary>
	public void Activate(int titleSize, int textSize, Vector2 imageSize, bool canDrop)
	{
		Activate();
		Buttons.Clear();
		Effects.Clear();
		_title.fontSize = titleSize;
		_text1.fontSize = textSize;
	}

	/// <summary>
	/// Appends in call order; onClick may be null.
	/// </summary>
	public void AddButton(string title, string text, string kind, Action onClick = null) => Buttons.Add((title, text, kind, onClick));

	public void AddEffect(string text, string icon) => Effects.Add((text, icon));

	/// <summary>
	/// Lets outside code update the count after the selection changes while the card stays open.
	/// </summary>
	public void Refresh() => UpdateCount();

	public void Init(string title, string text1, string icon, RectTransform target, string kind, Action onHide) =>
		Init(title, text1, icon, target, true, null, onHide);
}
