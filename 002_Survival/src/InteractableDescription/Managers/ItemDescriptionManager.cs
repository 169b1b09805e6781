using Acme.Localization.Controllers;
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using LoadLevelManager.Signals;
using Survival.Controllers;
using Survival.Scales.DataBase;
using Survival.Views.HintStatus.Types;
using UnityEngine;

namespace InteractableDescription.Managers
{
	public class ItemDescriptionManager : BaseDescriptionManager
	{
		private readonly SelectionManager _selectionManager;
		private readonly UnloadLevel _unloadLevel;

		/// <summary>
		/// The card the description manager hands to Show; the item's card is laid on it under the object.
		/// </summary>
		private Views.ItemDescriptionView _view;
		private RectTransform _target;
		private string _uid;
		
		#region override
		
		public override ObjectDescriptionType Type => ObjectDescriptionType.Item;
		public override DescriptionType TypeDescription => DescriptionType.Item;
		
		public ItemDescriptionManager(SelectionManager selectionManager, UnloadLevel unloadLevel)
		{
			_selectionManager = selectionManager;
			_unloadLevel = unloadLevel;
			_unloadLevel.AddListener(Dispose);
		}
		
		private void Dispose()
		{
			_unloadLevel.RemoveListener(Dispose);
			_view = null;
		}

		/// <summary>
		/// Shows the card of the thing the object clicked names, under the object.
		/// </summary>
		public override void Show(Test.BaseObjectDescription obj, Views.BaseDescription description)
		{
			_view = description as Views.ItemDescriptionView;
			_target = obj.Parent();
			_uid = obj.Name;
			IsActive = true;
			Refresh();
        }

		/// <summary>
		/// A second tap of the same kind: the manager is off and its card hides.
		/// </summary>
		public override void SelfClear()
		{
			base.SelfClear();
			_view?.Hide();
		}

        private void Refresh()
        {
			var item = Things.Models.Items.Instance.Find(_uid);
			if (_view == null || item == null)
				return;
			_view.Init(Views.ItemDescriptionType.Item, item.ItemUid, item.Icon, _target);
        }
        
        #endregion
    }
}
