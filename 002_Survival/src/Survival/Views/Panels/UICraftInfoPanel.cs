using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Survival.Widgets.Craft;
using System;
using System.Collections;
using System.Collections.Generic;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using InteractableDescription.Views;
using InteractableInterface.StandartView;
using InteractableInterface.Controllers;
using DefaultNamespace;

namespace Survival.Views.Panels
{
    public class UICraftInfoPanel : AbstractPanel
    {
		[SerializeField] private Image _icon;
		[SerializeField] private Text _caption;
		[SerializeField] private Text _description;
		[SerializeField] private UICraftResource[] _resources;
		[SerializeField] private UICraftButton _craftButton;
		[SerializeField] InteractableComponent _interactable;
		[SerializeField] GameObject _levelPanel;
		[SerializeField] Text _level;
		[SerializeField] Animator _createdAnim;
		[SerializeField] Text _created;
		[SerializeField] Text _toolExistLabel;
		[SerializeField] UISimpleButton _inventoryButton;

		[Inject] private Items _db;
		[Inject] private LocalizationManager _localization;
		[Inject] private DiContainer _container;

		public class Icon
		{
			public string Sprite;
			public string Background;
			public string Name;
			public int Total;
			public int Require;
		}

		private Func<bool> _onCraft;
		private Action _onRefresh;
		private Action _onCraftStart;
		private bool _isAnim;
		
		protected Dictionary<UICraftResource, ItemObjectFindDescription> _descriptions;

		private void Awake()
		{
			_descriptions = new Dictionary<UICraftResource, ItemObjectFindDescription>(_resources.Length);
			for (int i = 0; i < _resources.Length; i++)
			{
				var resource = _resources[i];
				var interactable = InteractableInterface.InteractableManager.GetInteractable(InteractableType.ItemDescription);
				resource.Listen((value) =>
				{

                    if (_descriptions.ContainsKey(resource))
                    {
						var itemDesc = _descriptions[resource];
						if (value.x == 0f || !_isAnim || itemDesc.Item.Id != resource.Data.Name)
						{
							_descriptions.Remove(resource);
							if (itemDesc == null)
							{
								Debug.LogWarning("DeleteObjectDescription not find!");
								return;
							}

							interactable.GetController<ItemObjectFinder>().ReturnDescription(itemDesc);
						}
					}

					if (value.x != 0f && _isAnim)
					{
						_localization.SetLanguage();
						
						var itemDesc = interactable.GetController<ItemObjectFinder>().GetDescription();
						var item = _db.GetById(resource.Data.Name);

						itemDesc.Init(item);
						itemDesc.ItemMap.MapItem(resource.IconImage.gameObject);
						itemDesc.transform.localScale = Vector3.one;
						itemDesc.transform.localPosition = new Vector3( 0, 100, 0);
						_descriptions[resource] = itemDesc;
					}
				});
			}
		}
		
		public void Listen(Action onCraftStart, Func<bool> onCraft, Action onInventory, Action onRefresh)
        {
			_close.Clicked = () =>
			{
				Sound.Play("ExitWindow");
				_container.Resolve<Acme.Gui.Controllers.WindowsController>().ClearAll();
				onClose?.Invoke();
			};
			_craftButton.Init(OnCraft);
			_inventoryButton.Listen(onInventory);
			SetInventoryButton();
			_onCraft = onCraft;
			_onRefresh = onRefresh;
			_onCraftStart = onCraftStart;
			_isAnim = false;
		}
		
		public override void Unlisten()
		{
			_close.Clicked = null;
			_craftButton.Listen(null);
			_onCraft = null;
			_onRefresh = null;
			_onCraftStart = null;
		}

		public void SetLabel(bool cond)
		{
			_toolExistLabel.enabled = cond;
		}

		void OnCraft()
		{
			var result = _onCraft();
			_craftButton.SetCraftStatus(result);
			StartCoroutine(WaitForEndOfAnim());
			Sound.Play("CraftItem");
		}

		IEnumerator WaitForEndOfAnim()
        {
			_isAnim = true;
			_descriptions.TryGetValue(_resources[0], out var description);
			if (description != null)
				while (description.IsReady) yield return null;
			_onRefresh();
			_isAnim = false;
		}

		public void SetLevel(int level)
        {
			if (level > 0)
            {
				_levelPanel.SetActive(true);
				_level.text = level.ToString();
				return;
            }
			_levelPanel.SetActive(false);
			_level.text = null;
		}

		public void SetInventoryButton()
		{
#if UNITY_EDITOR
			var window = _db as Things.Models.Test.TestItems;
			if (window == null)
			{
				Debug.LogError($"window");
				return;
			}
#endif
		}

		public void SetCraft(bool active)
		{
			if (active)
				_craftButton.Listen(OnCraft);
            else
				_craftButton.Listen(null);
        }

		public void SetInfo(string header, string description, string icon, Icon[] resources)
        {
			_caption.text = header;
			_description.text = description;
			for (var i = 0; i < _resources.Length; i++)
				if (i < resources.Length)
					_resources[i].Init(resources[i]);
				else
					Destroy(_resources[i].gameObject);
			_interactable.gameObject.SetActive(true);
			_interactable.Init();
			_level.text = null;
			_levelPanel.SetActive(false);
			_created.text = null;
		}

		public void SetCreated(string text)
        {
			_created.text = text;
			_createdAnim.SetTrigger("Resize");
		}

		public void Deselect()
        {
			if (_descriptions != null)
            {
				foreach (var desc in _descriptions)
                {
					if (!desc.Value) 
						continue;
					var interactable = InteractableInterface.InteractableManager.GetInteractable(InteractableType.ItemDescription);
					interactable.GetController<ItemObjectFinder>().ReturnDescription(desc.Value);
				}
				_descriptions.Clear(); 
			}
			foreach (var resource in _resources)
				if (resource)
					resource.RefreshIcon();
		}

		/// <summary>
		/// Put under the window's place for it.
		/// </summary>
		public Transform Parent { set => transform.SetParent(value, false); }

		/// <summary>
		/// Closes what the panel's caller closes with it (its onClose), no other window.
		/// </summary>
		public void CloseWindow() => onClose?.Invoke();

		/// <summary>
		/// What the craft button starts, and the icon of what it makes.
		/// </summary>
		public void SetOnCraftOn(bool on, string svg)
		{
			SetCraft(on);
			_icon.sprite = Util.GetAtlasIcon(svg);
		}

		public void CheckOnLand(bool crafted)
		{
			if (crafted)
				_craftButton.Activate();
			else
				_craftButton.Deactivate();
		}

		/// <summary>
		/// The craft's parameters the panel hands on (none).
		/// </summary>
		public object DisposableParametrs => null;

		public void ShowForbiddenNotification(string text) => SetCreated(text);

		public void Clear() => Deselect();

		public void Show(string description)
		{
			_description.text = description;
			Show();
		}

		public void ShowButtonLock(bool locked) => _craftButton.IsBlock = locked;
    }
}
