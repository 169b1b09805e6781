using System;
using Containers.Models;

namespace Containers.Controllers
{
    /// <summary>
    /// What a stack container's cells hold, taken to be put into another container.
    /// </summary>
    [Serializable]
    public class StackContainerInfo
    {
        public CellData[] Cells;
    }
}
