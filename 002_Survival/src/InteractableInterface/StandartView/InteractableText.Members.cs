namespace InteractableInterface.StandartView
{
	public partial class InteractableText
	{
		/// <summary>
		/// Keeps the caption above its object.
		/// </summary>
		public bool AlwaysUp;

		/// <summary>
		/// The caption's text.
		/// </summary>
		public string Text
		{
			get => _text.text;
			set => _text.text = value;
		}
	}
}
