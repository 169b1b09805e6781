namespace InteractableDescription.Views
{
    public partial class LinkObjectDescription
    {
        /// <summary>
        /// Opens the link clicked in a description's text: keeps its id as the name and reports the click.
        /// </summary>
        public void OpenLink(string linkId)
        {
            _name = linkId;
            _onClick.Fire(this);
        }
    }
}
