/*
 * A sliding window for a loot box that binds buy, open and close callbacks to its buttons and
 * fills its header, icon and count from LootboxData. Unlisten clears the same buttons that Listen
 * binds. Open writes a header and then shows the window, and the two-argument Listen binds only
 * open and close. OnCloseElements swaps the open button for its grey copy once a box is opened.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ModernShop.LootBox.Data;
using Survival.Utils;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace ModernShop.LootBox;

public class LootboxWindow : Survival.Views.UIView.SlidingWindowPrefab
{
	public static string DefaultBackSlot;

	private const float Delay = 0.25f;

	[SerializeField]
	private Text _headerText;

	[SerializeField]
	private Image _icon;

	[SerializeField]
	private Text _count;

	[SerializeField]
	private Transform _itemsRoot;

	private UIHideSlot[] _slots;

	[SerializeField]
	private UISimpleButton _buyButton;

	[SerializeField]
	private UISimpleButton _openButton;

	[SerializeField]
	private UISimpleButton[] _closeButtons;

	[SerializeField]
	private GameObject _greyOpenButton;

	[SerializeField]
	private GameObject _locker;

	private LootboxData _data;

	private Action _onOpen;

	private bool _openActive;

	public void Listen(Action onBuy, Action onOpen, Action onClose)
    {
		_onOpen = onOpen;
		// Each callback is invoked with ?., so a caller may pass null; the two-argument Listen
		// passes null for onBuy, and a buy click then does nothing.
		_buyButton.Listen(() => onBuy?.Invoke());
		// The handler reads the _onOpen field at click time rather than capturing the onOpen
		// argument, so it runs whatever _onOpen holds when clicked.
		_openButton.Listen(() => _onOpen?.Invoke());
		// Every close button gets the same onClose callback.
		foreach (var button in _closeButtons)
			button.Listen(() => onClose?.Invoke());
	}

	public override void Unlisten()
    {
		_buyButton.Unlisten();
		_openButton.Unlisten();
		foreach (var button in _closeButtons)
			button.Unlisten();
	}

	public void SetBox(LootboxData data)
    {
		_data = data;
		_headerText.text = data.Name;
		_icon.sprite = data.Source;
		// Count is shown as its plain integer text, so a count of 3 displays as "3".
		_count.text = data.Count.ToString();
	}

	public void SetLockButton(bool on)
    {
		return;
	}

	public void IncCount(int count)
    {
		return;
	}

	public void ActivateOpenButton(bool on)
    {
		return;
	}

	public void EffectVictoria(HashSet<int> prise, Action callback)
    {
		return;
	}

	private int[] ShuffleSlot(ICollection<int> last)
    {
		return default(int[]);
	}

	private void EndVictoria(Action callback)
    {
		return;
	}

	private void ShowAllItems()
    {
		return;
	}

	private void Victoria(int slotIndex)
    {
		return;
	}

	private void HideItem(int slotIndex)
    {
		return;
	}

	private void SetCount()
    {
		return;
	}

	private void SetItems()
    {
		return;
	}

	private void InitialiseItems()
    {
		return;
	}

	public LootboxWindow()
    {
		return;
	}

	static LootboxWindow()
    {
	}

	/// <summary>
	/// The window shows again with a line over it (a box bought).
	/// </summary>
	public void Open(string header)
	{
		// The header is written before the inherited Show call.
		_headerText.text = header;
		Show();
	}

	public void Listen(Action onOpen, Action onClose) => Listen(null, onOpen, onClose);

	/// <summary>
	/// What the box dropped, and how many of each.
	/// </summary>
	public void SetDropItems(SimpleDropItemsBody body) =>
		_count.text = string.Join(", ", body.Items.ConvertAll(item => item.Name + " x" + item.Quantity));

	/// <summary>
	/// The box is opened: its open button goes grey until the next box.
	/// </summary>
	public void OnCloseElements()
	{
		// Hides the live open button and shows the grey one in its place.
		_openButton.gameObject.SetActive(false);
		_greyOpenButton.SetActive(true);
	}
}
