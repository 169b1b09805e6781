/*
 * Extends the hint box with a paid action button. SetData copies the button's key and counts and
 * switches between a video and a dublon variant by hint type. It dims the price icon when the
 * player's dublons don't cover the price.
 */
using System;
using Survival.Views.HintStatus.Data;
using Survival.Views.HintStatus.Types;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.HintStatus.View
{
    public class HintStatusObjectButton : HintStatusObject
    {
        [SerializeField] private UIButtonTextIconCount _button;

        [SerializeField] private UISimpleButton _paidButton;

        [SerializeField] private GameObject _videoVariantButton;
        [SerializeField] private GameObject _dublonVariantButton;

        [SerializeField] private Text _textVideoButton;

        [SerializeField] private Image _iconPaid;

        [Inject] private Survival.Controllers.PlayerManager _player;

        public override void SetData(HintStatusDataBase data)
        {
            base.SetData(data);

            _button.LocalKey = data.ButtonLocalKey;
            _button.Count = data.ButtonCount;
            _button.CountMax = data.ButtonCountMax.ToString();

            var statusData = data as HintStatusData;

            // Data that is not HintStatusData gives a null type, which throws just like any type
            // other than Video or Dublons.
            switch (statusData?.Type)
            {
                case HintType.Video:
                    _videoVariantButton.SetActive(true);
                    _dublonVariantButton.SetActive(false);

                    _textVideoButton.text = data.ButtonVideoFreeLoc;
                    break;
                case HintType.Dublons:
                    _videoVariantButton.SetActive(false);
                    _dublonVariantButton.SetActive(true);

                    // The dublon variant writes its free label into the same text as the video
                    // variant.
                    _textVideoButton.text = data.ButtonFreeLoc;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Dark price icon if unavailable
            var isDark = !data.IsPaid(_player.GetPlayerJson().Dublon);

            // 128/256 is 0.5: half opacity for a price the player can't afford.
            const float priceDarkAlpha = 128f / 256;
            var priceAlpha = isDark
                ? priceDarkAlpha
                : 1f;

            var priceColor = _iconPaid.color;
            priceColor.a = priceAlpha;
            _iconPaid.color = priceColor;
        }

        public override void Resize()
        {
            // Replaces the base sizing: only the button's text is fitted, and the box size is not
            // changed here.
            _button.OptimizeText();
        }
    }
}
