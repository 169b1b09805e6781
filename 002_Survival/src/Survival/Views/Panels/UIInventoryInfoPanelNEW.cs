/*
 * A character inventory panel, a Unity view built on AbstractPanel, whose serialized fields point
 * at the widgets it shows: the player's name and level, two drag-and-drop cell columns, a raw
 * image of the 3D character, a rotate touchpad and the player drop cell. It also holds lookups,
 * given to it from outside, that find the backpack's and the belt's cells from a cell. SelectState
 * clears the injected SelectionManager. DataUpdate forwards to Refresh. SetPlayer and
 * UpdatePlayerView point the raw image at the texture that Player3dView exposes.
 */
using System;
using System.Collections.Generic;
using Acme;
using Containers;
using DefaultNamespace;
using Data;
using Survival.Scales.UI.InCraft;
using Survival.Windows.Panels.NewStations.Burner;
using Acme.Gui.Abstractions;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using Survival.Widgets.UI.Controll;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
    /// <summary>
    /// Unity creates it as a component, and Zenject fills the [Inject] fields, so callers reach it
    /// through the scene or the container rather than by constructing it.
    /// </summary>
    public class UIInventoryInfoPanelNEW : AbstractPanel
    {
        [SerializeField] private Text _playerName;
        [SerializeField] private Text _level;

        [SerializeField] private UISimpleButton _change;

        [SerializeField] private UISimpleButton _nameButton;
        [SerializeField] private Text _nameText;

        [SerializeField] private UIDragContainerDisplay _itemsRight;
        [SerializeField] private UIDragContainerDisplay _itemsLeft;
        [SerializeField] private RawImage _rawImage;

        [SerializeField] private UITouchpad _rotateTouchpad;

        [SerializeField] private UIDragItemCell _playerDrop;

        [SerializeField] private EffectInCharacterView _effectInCharacter;

        public SkillsButton SkillsButton;

        [SerializeField] private Text[] _characteristics;
        
        /// <summary>
        /// Zenject injects this, so it is null until injection has run on this component.
        /// </summary>
        [Inject] private DiContainer _di;

        public void SetEquipment(IStorage equipment)
        {
        }

        public void SetBelt(IStorage storage)
        {
        }

        public void Listen(Action<int, IStorage> onCell, Action<int, IStorage> onDrag,
            Action<int, IStorage> onBeltClick, Action<int, IStorage> onBeltDrag,
            Action onNameText, Action onNameButton, UIDragItem dragItem)
        {
        }

        public override void Unlisten()
        {
        }

        public void Set(string playerName, int health, int maxHealth)
        {
        }

        public void Refresh()
        {
        }

        private List<string> GetItemsFrom(UIDragContainerDisplay itemsLeft, UIDragContainerDisplay itemsRight)
        {
            return null;
        }

        private List<string> GetItemsFromCells(List<AbstractDragCell> cells)
        {
            return null;
        }

        public void SetHintOnRight(int index, string uid)
        {
        }


        public void SetHintOnLeft(int index, string uid)
        {
        }


        public void SetSpriteRightColumn(int index, string sprite)
        {
        }

        public void SetSpriteLeftColumn(int index, string sprite)
        {
        }

        public UITouchpad GetTouch()
        {
            return null;
        }

        public Vector2 GetBeltCellPosition(int index)
        {
            return default(Vector2);
        }

        public void SetLevel(int level)
        {
        }

        public void SetCharacteristic(int index, int value)
        {
        }

        /// <summary>
        /// Zenject also injects this; SelectState uses ?. so that before injection it does nothing
        /// rather than throw.
        /// </summary>
        [Inject] private Survival.Controllers.SelectionManager _selection;

        /// <summary>
        /// Set by SetBack and replaced on every call; null until SetBack is called.
        /// </summary>
        private Func<Containers.Models.Cell, IList<Containers.Models.Cell>> _back;
        /// <summary>
        /// Set by the SetBelt overload that takes a function; like _back, it is null until
        /// assigned.
        /// </summary>
        private Func<Containers.Models.Cell, IList<Containers.Models.Cell>> _belt;

        /// <summary>
        /// The selection the panel's cells share; which cells take a drop (the cell, its index and
        /// its container); a cell pressed or dragged in the equipment, the backpack or the belt, and
        /// the belt's name edited.
        /// </summary>
        public Survival.Controllers.SelectionManager SelectionManager => _selection;

        /// <summary>
        /// A public delegate field, null until a caller assigns it; it gets a cell, its index and
        /// its CellContainer and returns true or false.
        /// </summary>
        public Func<Containers.Models.Cell, int, Containers.Controllers.CellContainer, bool> Filter;

        /// <summary>
        /// These are C# events: only this class can raise them, and outside code can only add or
        /// remove handlers with += and -=.
        /// </summary>
        public event Action<int, IStorage> OnEquipment;
        public event Action<int, IStorage> OnBackpack;
        public event Action<int, IStorage> OnBelt;
        public event Action<int, IStorage> OnBeltDrag;
        public event Action<int, IStorage> OnBackpackDrag;
        public event Action OnBeltEditName;

        /// <summary>
        /// The panel opens with nothing selected.
        /// </summary>
        public void SelectState() => _selection?.ResetSelection(null);

        /// <summary>
        /// An alias for Refresh, so callers using either name get the same refresh.
        /// </summary>
        public void DataUpdate() => Refresh();

        /// <summary>
        /// How the backpack's and the belt's cells are found from a cell.
        /// </summary>
        public void SetBack(Func<Containers.Models.Cell, IList<Containers.Models.Cell>> cells) => _back = cells;

        /// <summary>
        /// Overloads SetBelt(IStorage) by parameter type; a bare SetBelt(null) would match both and
        /// not compile, so a null needs a cast.
        /// </summary>
        public void SetBelt(Func<Containers.Models.Cell, IList<Containers.Models.Cell>> cells) => _belt = cells;

        /// <summary>
        /// The model shown wears the backpack of that uid.
        /// </summary>
        public void UpdatePlayerView(string backpack) => SetPlayer(backpack);

        /// <summary>
        /// Puts the shared static Player3dView.TargetTexture into the raw image; UpdatePlayerView
        /// ends here too, so both show the same texture.
        /// </summary>
        public void SetPlayer(string backpack) => _rawImage.texture = Survival.Player3d.Player3dView.TargetTexture;
    }
}
