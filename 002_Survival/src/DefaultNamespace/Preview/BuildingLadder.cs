using UnityEngine;

namespace DefaultNamespace.Preview
{
    /// <summary>
    /// A ladder part; its top part is hidden while a floor above covers it.
    /// </summary>
    public class BuildingLadder : MonoBehaviour
    {
        public bool IsTop;

        public bool IsHidden;
    }
}
