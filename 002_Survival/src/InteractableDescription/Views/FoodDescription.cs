/*
 * Shows a detail card for a selected food item. Init anchors the card to a target, fills the
 * title, text and icon, always shows Ok, shows Use only when isForUse is set, and fills up to five
 * effect views from WindowView entries. Use asks SelectionManager to use the selected target and
 * then closes the card through Hide, so the onHide callback passed to Init also runs after a use.
 * The shorter Init overload passes an empty effect list and isForUse false, which leaves only Ok
 * visible.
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

public class FoodDescription : BaseDescription
{
	[Inject]
	private SelectionManager _selectionManager;

	[Inject]
	private LocalizationManager _localization;

	[SerializeField]
	private Text _title;

	[SerializeField]
	private Text _text;

	[SerializeField]
	private Image _icon;

	[SerializeField]
	private UISimpleButton _buttonClose;

	[SerializeField]
	private UISimpleButton _buttonOk;

	[SerializeField]
	private UISimpleButton _buttonUse;

	[SerializeField]
	private UISimpleButton _buttonRemove;

	[SerializeField]
	private EffectInfoView[] _effectViews;

	private Action _onHide;

	public override DescriptionType Type { get; }

	/// <summary>
	/// Wired once at startup; both Close and Ok end in the overridden Hide, so the onHide callback
	/// runs whichever button closes the card.
	/// </summary>
	private void Start()
	{
		_buttonClose.ButtonClicked.AddListener(Hide);
		_buttonOk.ButtonClicked.AddListener(Hide);
		_buttonUse.ButtonClicked.AddListener(Use);
		_buttonRemove.ButtonClicked.AddListener(Remove);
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

	/// <summary>
	/// Hiding after the use goes through the override, so the caller's onHide fires after the item
	/// is consumed.
	/// </summary>
	private void Use()
	{
		_selectionManager.UseTarget();
		Hide();
	}

	private void Remove()
	{
		_selectionManager.RepairTarget();
		Hide();
	}

	/// <summary>
	/// Every call replaces the text, icon, callback and button visibility, so a reused card keeps
	/// nothing from the previous item. The cursor switch at the end passes the canCancel handle
	/// with the Visible and UnlockedAndInvisible states.
	/// </summary>
	public void Init(string title, string text, string icon, RectTransform target, List<WindowView> effects, bool isForUse, Action onHide = null, bool moveable = false)
	{
		GetComponent<DescriptionGrower>().SetTarget(target, (RectTransform)transform);
		_text.text = text;
		_icon.sprite = Resources.Load<Sprite>(icon);
		_title.text = title;
		_onHide = onHide;
		// Both branches turn Ok on; isForUse only decides whether Use is offered.
		if (isForUse)
		{
			_buttonOk.SetActive(active: true);
			_buttonUse.SetActive(active: true);
		}
		else
		{
			_buttonOk.SetActive(active: true);
			_buttonUse.SetActive(active: false);
		}
		SetEffects(effects);
		ReInputOptimizer.IUIInputLayerHandle cancel = ReInputOptimizer.canCancel;
		CursorManager.ConfinedState confinedState = CursorManager.ConfinedState.Visible;
		CursorManager.LockedState lockedState = CursorManager.LockedState.UnlockedAndInvisible;
		CursorManager.CursorModeSwitcher(ref cancel, ref confinedState, ref lockedState);
	}

	/// <summary>
	/// Caps the shown entries at five. For example, 6 effects fill views 0–4 and hide the rest, and
	/// an empty list hides every view. Each shown entry is cast to IBuffable, and the view array
	/// must hold at least the shown count.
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
					// A leading newline is added only to background-capable effects after the
					// first, and the builder is reset each pass so texts never accumulate.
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
				return;
			}
		}
		for (int k = 0; k < _effectViews.Length; k++)
		{
			_effectViews[k].Hide();
		}
	}

	/// <summary>
	/// The base hide runs first, then the stored callback; a null callback is skipped.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		_onHide?.Invoke();
	}

	/// <summary>
	/// The food's effect lines (what it gives), and its card from a name, text and icon.
	/// </summary>
	public readonly List<(string Text, string Icon)> Effects = new List<(string, string)>();

	/// <summary>
	/// Appends in call order and keeps duplicates.
	/// </summary>
	public void AddEffect(string text, string icon) => Effects.Add((text, icon));

	public void Init(string title, string text, string icon, RectTransform target, string kind, Action onHide) =>
		Init(title, text, icon, target, new List<WindowView>(), false, onHide);
}
