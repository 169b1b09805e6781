using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.ContainersForCells
{
    /// <summary>
    /// Makes a container's cells from its cell prefab and keeps them in its pool; the first pooled object
    /// is the rubric's marker, and a centre cell names the rubric above its cells.
    /// </summary>
    public class ShopCellsSelector : MonoBehaviour
    {
        [SerializeField] private AbstractAdvancedShopCell _cellPrefab;
        [SerializeField] private Text _centerCellPrefab;

        public ShopCellsPool Pool = new ShopCellsPool();

        public AbstractAdvancedShopCell CreateCell(string uid)
        {
            var cell = Instantiate(_cellPrefab, transform);
            cell.name = uid;
            cell.Uid = uid;
            Pool.Pool.Add(cell.gameObject);
            return cell;
        }

        public void CreateCenterCell(Vector2 position, string uid, string header)
        {
            var cell = Instantiate(_centerCellPrefab, transform);
            cell.name = uid;
            cell.text = header;
            cell.transform.position = new Vector3(position.x, position.y, 0);
        }
    }

    public class ShopCellsPool
    {
        public readonly List<GameObject> Pool = new List<GameObject>();
    }
}
