namespace DefaultNamespace
{
    /// <summary>
    /// The construction limits with the build settings they are checked under.
    /// </summary>
    public class LimitChecker : ILimitChecker
    {
        private readonly LimitsData _limits;
        private readonly NewBuildSettings _settings;

        public LimitChecker(LimitsData limits, NewBuildSettings settings)
        {
            _limits = limits;
            _settings = settings;
        }
    }
}
