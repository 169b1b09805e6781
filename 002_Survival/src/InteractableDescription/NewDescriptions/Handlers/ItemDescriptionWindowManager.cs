/*
 * Pop-up manager that opens the item description window from an ItemDescriptionValue. Open
 * compares the incoming full description with the one already shown. If the text is equal, it
 * starts the close fade. If it differs, it stores the value, shows the HUD window, and fills in
 * the texts, position, effects and right-hand pointer. Closing goes through the window: when its
 * fade ends it calls OnClose, which calls Close.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.Scales.DataBase;
using Survival.Views.HintStatus.Types;
using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
    /// <summary>
    /// Window manager
    /// </summary>
    public partial class ItemDescriptionWindowManager : AbstractWindowManager, IPopUp, IOpen<ItemDescriptionValue>
    {
        private const float CLOSE_TIME = 1.5f;

        /// <summary>
        /// These are the screen fractions kept as margin. ItemDescriptionWindow clamps its position
        /// to [0.1, 0.9] of the width and [0.15, 0.85] of the height.
        /// </summary>
        public const float SCREEN_BORDER_X = 0.1f;
        public const float SCREEN_BORDER_Y = 0.15f;

        private readonly ItemDescriptionWindow _view;
        private readonly OnBack _onBack;
        private readonly Acme.Gui.UIHudInterface _hudInterface;

        private ItemDescriptionValue _value;

        public override void Show()
        {
            this.Listen();
            this.Animate();
        }

        public override void Animate()
        {
            _hudInterface.ShowHud(_view, _onBack);
        }


        public override void Listen()
        {
            // The guard makes repeated Show calls register the window's close listener only once
            // while _isListen stays true.
            if (this._isListen)
                return;

            this._isListen = true;

            _view.Listen(OnClose);
        }

        public void StartCloseTimer()
        {
            _view.AnimateCanvasGroupOnClose();
        }

        public void OnClose()
        {
            Close();
        }

        public void Open(ItemDescriptionValue value)
        {
            // On the first open _value is null, so the description is compared against null and
            // the else branch runs unless the description itself is null.
            if (_value?.FullDescription == value.FullDescription)
            {
                StartCloseTimer();
            }
            else
            {
                _view.ResizeEmpty();
                _value = value;
                Show();
                Set();
            }
        }

        private void Set()
        {
            _view.SetTexts(_value.NameObject, _value.FullDescription);
            _view.SetPosition(_value.Position);
            // A null WindowViews marks the window as empty, while an empty non-null list still
            // counts as filled.
            _view.SetEmpty(_value.WindowViews == null);
            _view.SetEffects(_value.WindowViews);
            _view.ResizeEmpty();
            _view.ShowPointer(HintDirection.Right);
            
            SetPosition(_view.GetRectWidth(), _view.GetRectHeight());
        }
    }
}
