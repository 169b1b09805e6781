/*
 * Keeps a pool of UIItemCell views under this object in step with an IStorage's length, and fills
 * each one from the storage cell at the same index. Build grows the pool by reusing hidden cells
 * before instantiating new ones through the injected DiContainer. It shrinks the pool by hiding
 * cells from the end and moving them under a shared holder object. Initialize must run before
 * Refresh, which reads the stored storage.
 */
using Containers;
using Containers.Models;
using Survival.Widgets.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

namespace Survival.Widgets
{
    public class UIContainerDisplay : MonoBehaviour
    {
        [SerializeField] private UIItemCell _prefab;

        private IStorage _storage;
        public readonly List<UIItemCell> _cells = new List<UIItemCell>();

        [Inject] private DiContainer _di;
        private Transform _container;

        public void Initialize(IStorage storage)
        {
            _storage = storage;
            Build(_storage.Length);
        }

        private void Build(int count)
        {
            // Active cells stay at the front of the list, because shrinking hides from the end and
            // Get reuses the first hidden cell; so a list index equals a storage index.
            int length = _cells.Count(x => x.gameObject.activeInHierarchy);

            if (length != count)
            {
                if (length < count)
                {
                    int remainder = count - length;
                    for (int i = 0; i < remainder; i++)
                    {
                        Get();
                    }
                }
                else
                {
                    int remainder = length - count;
                    // Deactivates the cells at list positions length-1 down to count, the last
                    // active ones in the list.
                    for (int i = remainder; i >  0; i--)
                    {
                        var cell = _cells[count + i - 1];
                        cell.gameObject.SetActive(false);
                        cell.transform.SetParent(_container);
                    }
                }
            }
        }

        private UIItemCell Get()
        {
            var amountHide = _cells.Count(x => !x.gameObject.activeInHierarchy);

            // The holder for hidden cells is made once, beside this object under the same parent,
            // so hidden cells leave this object's layout.
            if (!_container)
            {
                _container = new GameObject("ContainerUnusedCells").transform;
                _container.parent = transform.parent;
            }

            if (amountHide == 0)
            {
                return Create();
            }

            var cell = _cells.First(x => !x.gameObject.activeInHierarchy);
            cell.gameObject.SetActive(true);
            cell.transform.SetParent(transform, false);
            cell.transform.SetAsLastSibling();
            return cell;
        }

        private UIItemCell Create()
        {
            var cell = _di.Instantiate<UIItemCell>(_prefab, transform);
            // Get makes the holder before it calls Create, so a new cell receives a non-null
            // holder.
            cell._container = _container;

            _cells.Add(cell);

            return cell;
        }

        public void Refresh()
        {
            Build(_storage.Length);

            for (int i = 0; i < _storage.Length; i++)
            {
                var cells = _storage.Cells;
                var cell = _cells[i];
                // Cell i shows storage cell i; Build has just made exactly Length cells active.
                cell.Set(cells[i]);
            }
        }

        public void Listen(Action<int> onClick)
        {
            var count = _cells.Count(x => x.gameObject.activeInHierarchy);
            for (int i = 0; i < count; i++)
            {
                // Each cell reports its list position, which is also its storage index, to
                // onClick.
                _cells[i].Listen(i, onClick);
            }
        }

        public void Unlisten()
        {
            var count = _cells.Count(x => x.gameObject.activeInHierarchy);
            for (int i = 0; i < count; i++)
            {
                _cells[i].Unlisten();
            }
        }
    }
}
