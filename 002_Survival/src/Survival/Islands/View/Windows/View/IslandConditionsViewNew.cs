/*
 * Window prefab that fills in a header, a description and an icon. The icon's sprite is taken from
 * a SpriteRenderer asset loaded from Resources by the given path.
 */
using System;
using UnityEngine.UI;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Islands.View.Windows.View
{
    public class IslandConditionsViewNew : AbstractWindowPrefab
    {
        [SerializeField] private Text _header;
        [SerializeField] private Text _description;
        [SerializeField] private Image _icon;
        [SerializeField] private UISimpleButton _close;
        [SerializeField] private UISimpleButton _build;

        public void Set(string header, string description, string icon)
        {
            _header.text = header;
            _description.text = description;
            _icon.sprite = Resources.Load<SpriteRenderer>(icon).sprite;
        }

        public void Listen
        (
            Action onClose,
            Action onBuild
        )
        {
            // Assignment replaces any earlier handler, so only the latest Listen call's actions
            // run, and Unlisten clears both.
            _close.onClick = onClose;
            _build.onClick = onBuild;
        }

        public override void Unlisten()
        {
            _close.onClick = null;
            _build.onClick = null;
        }
    }
}
