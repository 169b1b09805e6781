/*
 * Downloadable asset with a category list and a resource list; the properties return those same
 * lists, so edits made through them change the asset.
 */
using System.Collections.Generic;
using Survival.Models;
using UnityEngine;

namespace ResourceCategorySell
{
    [CreateAssetMenu]
    public class ResourcesCategory : DownloadableScriptableObject
    {
        [SerializeField] private List<CategoryModel> _categories;
        [SerializeField] private List<ResourceValue> _resources;

        public List<ResourceValue> Resources => _resources;

        public List<CategoryModel> Categories => _categories;
    }
}
