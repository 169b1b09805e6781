/*
 * Panel view that forwards rubric and cell calls to its Rubrics and Cells parts. Selecting a
 * rubric stores its uid, and SetCells later passes that uid along with the cells.
 * SelectActiveRubric should therefore run before SetCells; otherwise the cells are set under an
 * empty string.
 */
using Acme.Gui.Abstractions;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
    public class AdvancedShopPanelView : AbstractPanel
    {
        public AdvancedShopRubrics Rubrics;
        public AdvancedShopCells Cells;

        /// <summary>
        /// Uid of the last selected rubric. It stays null until SelectActiveRubric runs, and
        /// SetCells turns that null into an empty string.
        /// </summary>
        private string _rubric;

        public void ClearRubrics() => Rubrics.Clear();

        public void SetRubrics(System.Collections.Generic.List<DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data.AdvancedShopRubricValue> rubrics) => Rubrics.Show(rubrics);

        public void SetRubricCallback(System.Action<string> onRubric) => Rubrics.Listen(onRubric);

        public void SelectActiveRubric(string uid)
        {
            // Stored first so that later SetCells calls refer to this rubric.
            _rubric = uid;
            Rubrics.Select(uid);
        }

        public void ClearCells() => Cells.Clear();

        /// <summary>
        /// The selected rubric's cells.
        /// </summary>
        public void SetCells(System.Collections.Generic.List<DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data.AdvancedShopCellValue> cells) => Cells.SetCells(_rubric ?? string.Empty, cells);

        public void SetCellCallback(System.Action<string> onBuy) => Cells.ListenCells(onBuy);
    }
}
