namespace InteractableInterface
{
	/// <summary>
	/// What a step of a selection path selects.
	/// </summary>
	public enum ImpactType
	{
		Window,
		Component
	}
}
