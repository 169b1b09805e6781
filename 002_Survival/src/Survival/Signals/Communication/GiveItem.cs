using System;
using System.Collections.Generic;
using Containers;

namespace Survival.Signals.Communication
{
    /// <summary>
    /// The rows of the item-giving grid, by row name: each row's model, whether it is selected, and what its
    /// selection and click do.
    /// </summary>
    public static class GiveItem
    {
        public class Row
        {
            public ScrollGridItemModel Model;
            public bool IsSelected;
            public Action<ScrollGridItemModel> OnSelect;
            public Action OnClick;
        }

        public static readonly Dictionary<string, Row> Rows = new Dictionary<string, Row>();

        public static void Listen(string row, ScrollGridItemModel model, bool isSelected, Action<ScrollGridItemModel> onSelect, Action onClick) =>
            Rows[row] = new Row { Model = model, IsSelected = isSelected, OnSelect = onSelect, OnClick = onClick };
    }
}
