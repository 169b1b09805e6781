/*
 * A burner slot cell that shows a fire background for slots of any container other than the player
 * backpack and can briefly play a swap animation of the held item.
 */
using Survival.Widgets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Survival.Windows.Panels.NewStations.Burner
{
    public class BurnerCell : AbstractDragCell
    {
        [SerializeField]
        private GameObject _fireBack;
        [SerializeField, Header("-- animation --")]
        private GameObject _animationObject;
        [SerializeField]
        private Image _animationIcon;

        public override void Set(Containers.Models.Cell cell)
        {
            base.Set(cell);
            // Containers whose Uid is "PlayerBackpack" get no fire background; any other container
            // does.
            ShowFireBack(cell.container.Uid != "PlayerBackpack");
        }

        private void ShowFireBack(bool isShow)
        {
            _fireBack.SetActive(isShow);
        }

        public override void Clear()
        {
            base.Clear();
            // A cleared cell returns to the fire background whatever it showed before.
            ShowFireBack(true);
        }

        public override void ShowBlocked(bool blocked)
        {
        }

        public void ShowAnimation()
        {
            _animationIcon.sprite = _item.SmallIcon;
            _animationObject.SetActive(true);
            _icon.gameObject.SetActive(false);
            // Uses _item, which the base sets only when the cell is armed over a full slot; after
            // 0.7 s EndAnimation restores the icon.
            Invoke(nameof(EndAnimation), 0.7f);
        }

        private void EndAnimation()
        {
            _animationObject.SetActive(false);
            _icon.gameObject.SetActive(true);
        }
    }
}
