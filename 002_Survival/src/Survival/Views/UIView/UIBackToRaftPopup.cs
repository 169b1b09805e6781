/*
 * Popup asking whether to go back to the raft, with close, cancel and OK buttons, a count text and
 * a boss marker. Callers subscribe through the Unity Buttons exposed at the end rather than
 * through the fields.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using DG.Tweening;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.UIView
{
    public class UIBackToRaftPopup : AbstractWindowPrefab
    {
        [SerializeField]
        private UISimpleButton _close;
        [SerializeField]
        private UISimpleButton _cancel;
        [SerializeField]
        private GameObject _labels;
        [SerializeField]
        private UISimpleButton _ok;
        [SerializeField]
        private Text _countObjects;

        private void Start()
        {
        }
        public void SetCount(int count, int max)
        {
        }

        public void Listen(Action onClose, Action onCancel, Action onOk)
        {
        }

        public override void Unlisten()
        {
        }

        /// <summary>
        /// The popup's buttons as its manager listens to them (close, back to the raft, play on), and the
        /// boss's mark.
        /// </summary>
        [SerializeField] private GameObject _bossType;

        /// <summary>
        /// Field and property names do not match: _close is BackButton, _ok is ReturnToRaftButton
        /// and _cancel is PlayButton, so wire the scene's buttons by field.
        /// </summary>
        public Button BackButton => _close.Button;
        public Button ReturnToRaftButton => _ok.Button;
        public Button PlayButton => _cancel.Button;
        /// <summary>
        /// The boss marker is handed out as the GameObject itself, so the caller toggles it.
        /// </summary>
        public GameObject BossType => _bossType;
    }
}
