using DefaultNamespace.Core;
using Statistics;

namespace DiaryConditionEvaluator
{
    /// <summary>
    /// Whether a diary record's condition holds: the condition names a statistic, which must have happened.
    /// </summary>
    public class DiaryConditionEvaluator
    {
        public bool IsTrue(string condition) =>
            string.IsNullOrEmpty(condition) || MainInstaller.Resolve<StatisticsManager>().Get(condition) > 0;
    }
}
