namespace Survival.Ai.Components.Interfaces
{
	public interface ILocator : IPause
	{
		/// <summary>
		/// Connects the locator to the controller that receives what it finds within radius.
		/// </summary>
		void InitializeLocator(ILocatorController locatorController, float radius);
	}
}
