/*
 * Sliding popup that offers a choice between watching a video or paying dublons, with header,
 * description and cost texts. Set picks between the dublon icon and the free label based on the
 * cost. Listen adds handlers to the three buttons, and Unlisten clears them entirely.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public class VideoOrDublonsPopup : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _video;
        [SerializeField] private UISimpleButton _dublons;
        [SerializeField] private UISimpleButton _close;

        [SerializeField] private Text _header;
        [SerializeField] private Text _description;

        [SerializeField] private Text _dudlonsCost;
        [SerializeField] private Text _free;
        [SerializeField] private Image _dublon;

        /// <summary>
        /// A cost above 0 shows the dublon icon and hides the free label. A cost of 0 does the
        /// reverse. A negative cost hides both.
        /// </summary>
        public void Set(int dublonsCost, string headerText, string descrText)
        {
            _header.text = headerText;
            _description.text = descrText;
            _dudlonsCost.text = dublonsCost.ToString();
            _dublon.gameObject.SetActive(dublonsCost > 0);
            _free.gameObject.SetActive(dublonsCost == 0);
        }

        /// <summary>
        /// Overrides the free-label state chosen by Set, so whichever call runs last wins.
        /// </summary>
        public void ShowVideoButton(bool show)
        {
            if (_free)
            {
                _free.gameObject.SetActive(show);
            }
        }


        /// <summary>
        /// Uses new, so it hides rather than overrides the base Listen. A call through a base-typed
        /// reference reaches the base method instead.
        /// </summary>
        public new void Listen(Action onVideo, Action onDublons, Action onClose)
        {
            _video.PointerClick += onVideo;
            _dublons.PointerClick += onDublons;
            _close.PointerClick += onClose;
        }

        public override void Unlisten()
        {
            _video.PointerClick = default;
            _dublons.PointerClick = default;
            _close.PointerClick = default;
        }
    }
}
