using System;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Survival.Helpers;
using Survival.Models;
using AssetBundleLoader;

namespace Survival.Views.UIView
{
	/// <summary>
	/// Purchase confirmation. It shows either the money block, with a count and a free count, or
	/// the item block, with a name and a count.
	/// </summary>
	public class PurchaseDonePopup : SlidingWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _close;

		[SerializeField]
		private UISimpleButton _ok;

		[SerializeField]
		private Image _icon;

		[SerializeField]
		[Header("MONEY")]
		private GameObject _moneyBlock;

		[SerializeField]
		private Text _count;

		[SerializeField]
		private Text _freeCount;

		[SerializeField]
		[Header("ITEM")]
		private GameObject _itemBlock;

		[SerializeField]
		private Text _nameItem;

		[SerializeField]
		private Text _countItem;

		public void Listen(Action onOk, Action onClose)
		{
		}

		public override void Unlisten()
		{
		}

		/// <summary>
		/// The money flag chooses which block is used. itemName defaults to empty and matters only
		/// for items.
		/// </summary>
		public void Set(string icon, int count, bool money, string itemName = "")
		{
		}

		[SerializeField]
		private CanvasGroup _main;

		[SerializeField]
		private Transform _rewardItemPrefabBox;

		/// <summary>
		/// The popup's parts as its manager uses them: the main panel's group, the window's group, the
		/// item's name as the description, the item block holding the reward boxes made from their
		/// prefab, the count as the price.
		/// </summary>
		public bool IsAlive => this != null;

		public CanvasGroup MainCanvasGroup => _main;

		public CanvasGroup CanvasGroup => GetComponent<CanvasGroup>() ?? gameObject.AddComponent<CanvasGroup>();

		public Text Descriptions => _nameItem;

		public Text Description => _nameItem;

		public GameObject ItemsContainer => _itemBlock;

		public Transform RewardItemPrefabBox => _rewardItemPrefabBox;

		public Text Price => _count;
	}
}
