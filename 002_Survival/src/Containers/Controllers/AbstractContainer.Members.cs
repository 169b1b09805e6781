using System;
using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Things.Models;

namespace Containers.Controllers {
    public abstract partial class AbstractContainer {
        /// <summary>
        /// Told when the container's cells change.
        /// </summary>
        public Action OnChanged;

        /// <summary>
        /// Told the thing types of the selected cells when a cell is selected.
        /// </summary>
        public Action<ThingType[]> OnSelect;

        /// <summary>
        /// The storage's cells by their index, in storage order.
        /// </summary>
        protected Dictionary<int, Cell> _items => Storage.Cells.ToDictionary(cell => cell.Index);

        protected IStorage _model => Storage;
    }
}
