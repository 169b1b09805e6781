/*
 * A belt cell whose selection also equips or unequips the weapon it holds. Select and Deselect set
 * the Selected animation, the selection mark and the button sprites, then write a weapon slot or
 * -1 into AC.
 */
using Acme.Utils;
using Containers.Models;
using Survival.Weapon.Models;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets.UI.Cells_Controllers
{
    public class UIMainBeltCell : UIItemCell
    {
        [SerializeField] private Animator _animator;

        private static int _animSelected = Animator.StringToHash("Selected");

        /// <summary>
        /// Both selection methods need the CellView to have a cell, and they stop this cell's
        /// pending coroutines first.
        /// </summary>
        public override void Select()
        {
            StopAllCoroutines();

            var card = GetComponent<CellView>();
            var cell = card.GetCell();

            _animator.gameObject.GetComponent<UIAnimationListener>().PlayOn();
            _animator.SetBool(_animSelected, true);

            SelectionMark.SetActive(true);

            _button.spriteState = new SpriteState { highlightedSprite = _selected, pressedSprite = _unselected };

            // Packs that are not weapons change only the visuals.
            if (cell.Pack != null && cell.Pack is Weapon.Models.WeaponModel)
            {
                AC.EquipWeapon((cell.Pack as Weapon.Models.WeaponModel).Slot);
                AC.activeWeapon = (cell.Pack as Weapon.Models.WeaponModel).Slot;
                AC.changedWeapon = true;
            }
        }

        public override void Deselect()
        {
            StopAllCoroutines();

            var card = GetComponent<CellView>();
            var cell = card.GetCell();

            _animator.gameObject.GetComponent<UIAnimationListener>().PlayOn();
            _animator.SetBool(_animSelected, false);

            SelectionMark.SetActive(false);

            _button.spriteState = new SpriteState { highlightedSprite = _unselected, pressedSprite = _selected };

            // An AstroGun leaves AC as it is; any other pack, or none, resets it to slot -1.
            if (!(cell.Pack is AstroGun))
            {
                AC.EquipWeapon(-1);
                AC.activeWeapon = -1;
                AC.changedWeapon = true;
            }
        }

        /// <summary>
        /// Reapplies Set each time the cell is enabled with a pack. The cell itself must not be
        /// null.
        /// </summary>
        private void OnEnable()
        {
            var card = GetComponent<CellView>();
            var cell = card.GetCell();

            if (cell.Pack != null)
                Set(cell);
        }
    }
}
