using Containers.Controllers;
using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// The job targets a panel shows: a manufacture's job shows while its container holds something.
    /// </summary>
    public static class TargetsManager
    {
        public static void RebalanceManufacture(GameObject job, StackContainer container) =>
            job.SetActive(System.Linq.Enumerable.Any(container.Cells, c => !c.IsEmpty()));
    }
}
