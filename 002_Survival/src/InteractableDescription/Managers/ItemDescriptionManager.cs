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
		/// Never assigned in this class, so it stays null.
		/// </summary>
		private Views.ItemDescriptionView _view;
		
		#region override
		
		public override ObjectDescriptionType Type { get; }
		public override DescriptionType TypeDescription { get; }
		
		/// <summary>
		/// The constructor ignores its arguments and leaves the fields unset.
		/// </summary>
		public ItemDescriptionManager(SelectionManager selectionManager, UnloadLevel unloadLevel)
		{

		}
		
		private void Dispose()
		{

		}

		/// <summary>
		/// Show has an empty body, so calling it has no visible effect.
		/// </summary>
		public override void Show(Test.BaseObjectDescription obj, Views.BaseDescription description)
		{

        }

        private void Refresh()
        {
        }
        
        #endregion
    }
}
