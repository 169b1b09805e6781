/*
 * Inspector-set parts of a UI cell: one image and two texts, for description and amount.
 */
using Survival;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.Islands.View.Windows.View
{
    public partial class IslandConditionCell : MonoBehaviour
    {
        public Image   Image;
        public Text    Description;
        public Text    Amount;
    }
}
