/*
 * Switches a purchase button between three looks (free, video or a dublon price) by turning on one
 * of three child objects and off the other two. It keeps the chosen type for GetType.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    public class ButtonWithCost : UISimpleButton
    {
        [SerializeField] private GameObject _freeView;
        [SerializeField] private GameObject _videoView;
        [SerializeField] private GameObject _dublonView;

        [SerializeField] private Text _cost;

        private CostType _type;

        public void SetType(CostType type, int cost = 0)
        {
            _type = type;

            if (_type == CostType.Free)
            {
                _freeView.SetActive(true);
                _dublonView.SetActive(false);
                _videoView.SetActive(false);
            }
            else if (_type == CostType.Video)
            {
                _videoView.SetActive(true);
                _dublonView.SetActive(false);
                _freeView.SetActive(false);
            }
            else
            {
                // Any type other than Free and Video lands here, Dublon included. Only this branch
                // writes the price text, so the free and video looks keep whatever price text was
                // set last.
                _dublonView.SetActive(true);
                _videoView.SetActive(false);
                _freeView.SetActive(false);

                _cost.text = cost.ToString();
            }
        }

        /// <summary>
        /// An int is always read as a price: SetType(5) shows the dublon view with the text 5.
        /// </summary>
        public void SetType(int cost)
        {
            _type = CostType.Dublon;
            SetType(CostType.Dublon, cost);
        }

        public CostType GetType()
        {
            return _type;
        }

        public enum CostType
        {
            Free = -1, Video, Dublon
        }
    }
}
