namespace Other.UISupport
{
    /// <summary>
    /// Texts the atlases write to the log: DefaultFormat takes the text, its size, its line height
    /// and its colour ({0}..{3}) as rich-text tags.
    /// </summary>
    public static class ConstValues
    {
        public const string DefaultFormat = "<size={1}><line-height={2}><color={3}>{0}</color></line-height></size>";

        public const string RepeatedKeyDictionary = "Repeated key in the dictionary of ";
    }
}
