namespace DefaultNamespace
{
    /// <summary>
    /// The colour an alert's text is shown in.
    /// </summary>
    public enum AlertColor
    {
        Orange,
        Red
    }
}
