/*
 * Builds one rubric button per rubric value by cloning a template button into its parent. Each
 * clone is labelled with the localized text whose key is the rubric's uid. It also handles click
 * wiring, single selection and teardown. Calls go in the order Show, then Listen, and Clear before
 * the next Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Localization.Controllers;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses
{
    public class AdvancedShopRubrics : MonoBehaviour
    {
        /// <summary>
        /// The template button. Clones go under its parent and are activated, and the template
        /// itself never enters the list.
        /// </summary>
        [SerializeField] private AdvancedShopRubricButton _prefab;
        [Inject] private LocalizationManager _localization;

        private readonly List<AdvancedShopRubricButton> _rubricViews = new();

        /// <summary>
        /// Show appends without clearing, so calling it twice without Clear keeps both sets of
        /// buttons.
        /// </summary>
        public void Show(List<AdvancedShopRubricValue> rubricValues)
        {
            foreach (var rubricValue in rubricValues)
            {
                CreateRubric();
                // CreateRubric has just appended the new clone, so Last is that clone.
                SetRubricData(_rubricViews.Last(), rubricValue);
            }
        }

        private void CreateRubric()
        {
            var rubric = Instantiate(_prefab, _prefab.transform.parent);
            rubric.gameObject.SetActive(true);
            _rubricViews.Add(rubric);
        }

        private void SetRubricData(AdvancedShopRubricButton rubricView, AdvancedShopRubricValue rubricValue)
        {
            rubricView.Set(rubricValue.Uid, rubricValue.Sprite, _localization.Get(rubricValue.Uid));
        }

        public void Listen(Action<string> onClick)
        {
            // Only buttons that exist now get the handler, so Listen must follow Show. A click
            // first highlights that button alone, then passes its uid to the caller.
            _rubricViews.ForEach(x => x.onClick += () =>
            {
                Select(x.Uid);
                onClick(x.Uid);
            });
        }

        public void Select(string uid)
        {
            foreach (var selector in _rubricViews)
            {
                // Exactly the buttons whose uid matches are highlighted, and all others are reset
                // to the ordinary colour.
                selector.Select(selector.Uid == uid);
            }
        }

        public void Clear()
        {
            // Destroys only the clones, so the template survives for the next Show.
            _rubricViews.ForEach(x => Destroy(x.gameObject));
            _rubricViews.Clear();
        }
    }
}
