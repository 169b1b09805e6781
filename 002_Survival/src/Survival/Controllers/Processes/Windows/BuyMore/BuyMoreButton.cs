/*
 * A buy-more button that shows a numeric cost in its label; the view wires its clicks through
 * inherited button methods.
 */
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Controllers.Processes.Windows.BuyMore
{
    public class BuyMoreButton : UISimpleButton
    {
        [SerializeField] private GameObject _videoButton;
        [SerializeField] private GameObject _moneyButton;
        [SerializeField] private Text _cost;
        
        public void Set(int cost)
        {
            // Default integer formatting has no digit grouping, so a cost of 1500 shows as 1500.
            _cost.text = cost.ToString();
        }
    }
}
