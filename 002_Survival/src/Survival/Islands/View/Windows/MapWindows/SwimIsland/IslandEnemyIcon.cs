/*
 * Shows one enemy sprite, loaded by name from the EnemyIcons resources folder. The Image is
 * fetched on the first Set and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Islands.View.Windows.MapWindows.SwimIsland
{
    [RequireComponent(typeof(Image))]
    public class IslandEnemyIcon : MonoBehaviour
    {
        private Image _image;
        public void Set(string icon)
        {
            if (_image == null) _image = GetComponent<Image>();
            _image.sprite = UnityEngine.Resources.Load<Sprite>("EnemyIcons/" + icon);
        }
    }
}
