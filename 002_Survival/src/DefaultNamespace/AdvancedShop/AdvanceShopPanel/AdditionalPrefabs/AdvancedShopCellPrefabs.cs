using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.ContainersForCells;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using UnityEngine;
using UnityEngine.Serialization;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    [CreateAssetMenu(menuName = "AdvancedShop/AdvancedShopCellPrefabs", fileName = "AdvancedShopCellPrefabs")]
    public class AdvancedShopCellPrefabs : ScriptableObject
    {
        [SerializeField] private List<AbstractAdvancedShopCell> _cells;
        [SerializeField] private List<ContainerForShopCells> _containers;
        [SerializeField] private List<RibbonsViewType> _ribbons;

        /// <summary>
        /// Returns the first cell prefab whose Type matches, or null when none is listed.
        /// </summary>
        public AbstractAdvancedShopCell Get(AdvancedShopCellType type)
        {
            return _cells.Find(x => x.Type == type);
        }

        /// <summary>
        /// Same lookup over containers; null when no container has this type.
        /// </summary>
        public ContainerForShopCells GetContainer(AdvancedShopCellType type)
        {
            return _containers.Find(x => x.ForCells.Contains(type));
        }

        public GameObject GetRibbonPrefab(AdvancedShopRibbonType type)
        {
            // Find yields null when no ribbon matches, so reading Prefab then throws.
            return _ribbons.Find(x => x.Type == type).Prefab;
        }

        /// <summary>
        /// Prefabs whose heights size the rubrics of the build list.
        /// </summary>
        public GameObject RubricPrefab;
        public GameObject WeaponPreCell;
        public GameObject ClothesPrefab;
        public GameObject SructurePrefab;
        public GameObject IAPPrefab;

        public List<ContainerForShopCells> Containers => _containers;

        public ContainerForShopCells GetContainer(AdvancedShopCellType type, int slot) =>
            _containers.Find(x => x.Type == type && x.Slot == slot) ?? GetContainer(type);

        /// <summary>
        /// The prefab of a cell of its type; a type the list lacks takes the cell of its kind (coins, or the normal cell
        /// with slots, texts and price) kept under its type's name in the resources.
        /// </summary>
        public AbstractAdvancedShopCell StandaloneCell(AdvancedShopCellType type) =>
            Get(type) ?? (type == AdvancedShopCellType.SmallCoins
                ? Resources.Load<AbstractAdvancedShopCoinsCell>("Prefabs/UI/AdvancedShop/Cells/" + type)
                : (AbstractAdvancedShopCell)Resources.Load<AbstractAdvancedShopNormalCell>("Prefabs/UI/AdvancedShop/Cells/" + type));

        public GameObject Ribbon(AdvancedShopRibbonType type, Transform parent) => Instantiate(GetRibbonPrefab(type), parent);
    }
}
