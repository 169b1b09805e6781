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

		public override ObjectDescriptionType Type { get; }
		public override DescriptionType TypeDescription { get; }

		/// <summary>
		/// The unload signal is not stored; _unloadLevel stays null.
		/// </summary>
		public ItemFindDescriptionManager(UnloadLevel unloadLevel)
		{

		}
        
		private void Dispose()
		{

		}

		/// <summary>
		/// Show does nothing, so this manager displays no description.
		/// </summary>
		public override void Show(Test.BaseObjectDescription obj, Views.BaseDescription description)
		{
		}

		#endregion
	}
}
