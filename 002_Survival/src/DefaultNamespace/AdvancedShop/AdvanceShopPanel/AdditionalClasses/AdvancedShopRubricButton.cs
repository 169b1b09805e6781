/*
 * A selectable rubric button that shows an icon and a name and keeps the rubric's uid. Select
 * recolours every Outline under it to the select or ordinary colour, so the highlight lives only
 * in outline colours.
 */
using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses
{
    public class AdvancedShopRubricButton : UISimpleButton
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _name;
        [SerializeField] private Color _selectColor;
        [SerializeField] private Color _ordinaryColor;

        /// <summary>
        /// Set by Set and compared by the rubric list when it decides which button is highlighted.
        /// </summary>
        [HideInInspector] public string Uid;

        private List<Outline> _outlines;

        public void Set(string uid , Sprite icon, string name)
        {
            Uid = uid;
            _icon.sprite = icon;
            _name.text = name;
        }

        public void Select(bool isSelect)
        {
            // The Outline components are looked up once, on the first Select, and cached. Outlines
            // added to the children later are not recoloured.
            if (_outlines == null)
            {
                _outlines = new List<Outline>(GetComponentsInChildren<Outline>());
            }
            
            var color = isSelect ? _selectColor : _ordinaryColor;

            _outlines.ForEach(x => x.effectColor = color);
        }
    }
}
