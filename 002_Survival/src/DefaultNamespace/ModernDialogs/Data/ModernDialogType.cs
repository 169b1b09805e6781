namespace DefaultNamespace.ModernDialogs.Data
{
    /// <summary>
    /// All the windows in order, a random part of them, or a random part of the current ones.
    /// </summary>
    public enum ModernDialogType
    {
        Ordinary,
        Random,
        Current
    }
}
