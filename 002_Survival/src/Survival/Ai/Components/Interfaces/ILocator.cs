namespace Survival.Ai.Components.Interfaces
{
	public interface ILocator : IPause
	{
		/// <summary>
		/// Connects the locator to the controller that receives what it finds within radius.
		/// </summary>
		void InitializeLocator(ILocatorController locatorController, float radius);

		/// <summary>
		/// The creature went under the ground (true) or came up (false); a locator that keeps on
		/// looking either way ignores it.
		/// </summary>
		void Dig(bool dig) { }
	}
}
