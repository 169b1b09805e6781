/*
 * Handles the ItemFind description kind. Show casts the supplied view to an ItemDescriptionView,
 * marks the manager active and sets up the card in Find mode from the object's name, icon and
 * parent. The constructor subscribes Dispose to the level-unload signal, and Dispose unsubscribes
 * and drops the held view.
 */
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using LoadLevelManager.Signals;

namespace InteractableDescription.Managers
{
	public class ItemFindDescriptionManager : BaseDescriptionManager
	{
		private readonly UnloadLevel _unloadLevel;

		private Views.ItemDescriptionView _view;

		#region override

		public override ObjectDescriptionType Type => ObjectDescriptionType.ItemFind;
		public override DescriptionType TypeDescription => DescriptionType.ItemFind;

		public ItemFindDescriptionManager(UnloadLevel unloadLevel)
		{
			_unloadLevel = unloadLevel;
			_unloadLevel.AddListener(Dispose);
		}
        
		private void Dispose()
		{
			_unloadLevel.RemoveListener(Dispose);
			_view = null;
		}

		/// <summary>
		/// Shows the card of the thing found (the object's name is its uid) under the object.
		/// </summary>
		public override void Show(Test.BaseObjectDescription obj, Views.BaseDescription description)
		{
			_view = description as Views.ItemDescriptionView;
			IsActive = true;
			// If the cast fails, Init is skipped, but IsActive has already been set to true.
			_view?.Init(Views.ItemDescriptionType.Find, obj.Name, obj.Icon, obj.Parent());
		}

		#endregion
	}
}
