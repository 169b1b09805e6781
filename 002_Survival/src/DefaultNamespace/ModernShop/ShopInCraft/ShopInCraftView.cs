/*
 * Creates the requested number of row objects from the line prefab under the row holder and
 * returns them in creation order.
 */
using DefaultNamespace.ModernShop.Mail;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.ModernShop.ShopInCraft
{
    public class ShopInCraftView : MonoBehaviour
    {
        [SerializeField] private Transform _placeForLines;
        [SerializeField] private GameObject _prefabLine;

        public GameObject[] CreateLines(int amount)
        {
            // A negative amount makes array creation throw, and zero returns an empty array; rows
            // come from plain Instantiate, so they get no injection.
            GameObject[] lines = new GameObject[amount];
            for (int i = 0; i < amount; i++)
            {
                lines[i] = Instantiate(_prefabLine, _placeForLines);
            }
            return lines;
        }
    }
}
