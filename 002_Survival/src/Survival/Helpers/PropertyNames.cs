namespace Survival.Helpers
{
    /// <summary>
    /// Names of the shader properties the views set on their materials.
    /// </summary>
    public static class PropertyNames
    {
        public const string MainTex0 = "_MainTex";
    }
}
