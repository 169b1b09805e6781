/*
 * Shows a single block message. SetEnableHorizontalLayout rebuilds the horizontal layout at once,
 * so its size fits the new text in the same frame.
 */
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    public class CraftStudiedNotEnoughLevelSubPanelNew : MonoBehaviour
    {
        [SerializeField] private Text _blockText;
        [SerializeField] private RectTransform _horizontalLayout;
        
        
        public void SetText(string txt)
        {
            _blockText.text = txt;
        }

        public void SetEnableHorizontalLayout()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(_horizontalLayout);
        }
    }
}
