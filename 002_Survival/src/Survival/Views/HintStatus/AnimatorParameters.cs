namespace Survival.Views.HintStatus
{
    /// <summary>
    /// The hint animators' parameters.
    /// </summary>
    public static class AnimatorParameters
    {
        public const string End = "End";
        public const string Close = "Close";
    }
}
