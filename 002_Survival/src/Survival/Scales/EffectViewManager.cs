/*
 * Tracks which effects are on screen by uid and picks how each one is shown from the values of the
 * matching characteristic. An effect is shown as a plain filled icon, as a "video" icon linked to
 * an item in a backpack cell, or as a hidden icon with a panel background (a modifier). Create and
 * Remove share the _need, _isVideo and _uid fields, so these hold the last effect that set them,
 * not one value per effect. Remove must be called before the same uid can be created again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Advertising.Enums;
using AdvancedShop.Offers.Food;
using Containers.Enums;
using Containers.Models;
using Dublons.Signals;
using DefaultNamespace;
using Newtonsoft.Json.Linq;
using Statistics.Signals;
using Survival.Drag.PlayerBackpacks;
using Survival.Scales.DataBase;
using Survival.Scales.Helpers;
using Survival.Scales.Interfaces;
using Survival.Scales.UI;
using Survival.Signals;
using Survival.Views.HintStatus;
using Survival.Views.HintStatus.Data;
using UI;
using UnityEngine;
using Zenject;

namespace Survival.Scales
{
    public class EffectViewManager
    {
        private readonly CharacteristicChanged _characteristicChanged;
        private readonly AdvertiseShow _advertise;
        private readonly EffectPanelManager _effectPanelManager;
        private readonly ItemsForConsume _itemsForConsume;
        private readonly Controllers.Consumator _consumator;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly AddItemGroup _addItem;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        private readonly DublonSignals _dublonSignals;
        private readonly FoodOfferNeed _foodOfferNeed;

        /// <summary>
        /// Uids that Create has accepted and Remove has not yet dropped. Create uses this list to
        /// ignore duplicate uids.
        /// </summary>
        private readonly List<string> _effects;

        private UnityEngine.UI.Image _background;
        private Cell _need;
        private bool _isVideo;
        private string _uid;
        /// <summary>
        /// Passed as the hint key of every video effect created here.
        /// </summary>
        private const string HINT_VIDEO_PLACEMENT = "debaff";
        /// <summary>
        /// Set on the first video effect and not reset by Remove, so FoodOffer is asked for at most
        /// once for the life of this object.
        /// </summary>
        private bool _recursion = false;

        public void Create(EffectData effect)
        {
            string uid = effect.Uid;
            // A uid that is already shown is ignored, even if its values have changed since.
            if(_effects.Contains(uid)) return;

            _effects.Add(uid);

            float fill = 0;
            bool isModifire = false;
            bool isEffect = false;
            
            // Need has the form "<backpack>:<cell>". The part before the colon picks Pocket when
            // it equals POCKET and Bag otherwise, and the part after it names the cell. A null
            // Need leaves no cell and no video.
            _need = effect.Need == null? null : _playerBackpacksManager.GetCell(effect.Need.Split(':')[1], effect.Need.Split(':')[0].Equals(Const.Const.POCKET) ? BackpackType.Pocket : BackpackType.Bag);
            _isVideo = _need != null ;

            // Uids ending in a digit use the characteristic's own Percent. Other uids measure the
            // gap between OriginMax and the origin characteristic's current value.
            if (char.IsDigit(uid[^1]))
            {
                fill = _characteristicChanged.Get(uid).Percent;
                isEffect = fill < 1;
            }
            else                               
            {
                // Example: with OriginMax 100 and Current 0.5, fill is 99.5 and need is 0.5, so
                // the effect is shown. With Current 5, fill is 95 and need is 5, so the effect
                // becomes a modifier instead.
                fill = effect.OriginMax - _characteristicChanged.Get(effect.Origin).Current;
                float need = _characteristicChanged.Get(effect.Origin).Current;
                isModifire = need > 1 && fill >= 1;

                // An effect is shown only when the gap is at least 1 and the current value has
                // dropped below 1. This makes isEffect and isModifire exclusive.
                isEffect = fill switch {
                    >= 1 => need < 1,
                    < 1 => false,
                };
            }
            

            if (isEffect)
            {
                if(_isVideo)
                {
                    _uid = uid;
                    UI.UiEffectPanel video = _effectPanelManager.AddEffect(uid, effect.Icon, fill, HINT_VIDEO_PLACEMENT, OnHintClick, () => {});
                    // Once the needed item is provided, the same icon is refreshed with the values
                    // captured when it was created.
                    _itemsForConsume.Provide(_need.Thing.Id, (fine) => video.ChangeEffect(uid, effect.Icon, fill, HINT_VIDEO_PLACEMENT));

                    if(!_recursion)
                    {
                        _recursion = true;
                        _foodOfferNeed.FoodOffer();
                    }
                }
                else
                {
                    _effectPanelManager.AddEffect(uid, effect.Icon, fill);
                }
            }
            else if (isModifire)
            {
                // The modifier's icon is added with zero fill and made fully transparent. Only the
                // background set next is visible.
                _background = _effectPanelManager.AddEffect(uid, effect.Icon, 0, effect.DiContainer, effect.Hint, (str) => {}, () => {});
                _background.SetAlpha(0);
                _effectPanelManager.SetBackGround(uid, effect.BackGroundIcon, effect.MaxFillAlpha);
            }
        }

        public void Remove(string uid)
        {
            if(!_effects.Contains(uid)) return;

            _effects.Remove(uid);
            // This resets the shared need state whichever uid is removed, not only the uid that
            // set it.
            _need = null;
            _isVideo = false;

            // The effect is cleared before the background. ClearBackground acts only if this uid
            // set the current background.
            _effectPanelManager.ClearEffect(uid);
            _effectPanelManager.ClearBackground(uid);
            
        }

        private void OnOkClick()
        {
        }

        private void OnHintClick(HintStatusDataBase data) {}

        private bool HaveSpaceInBackpack()
        {
            // True when at least one cell in either the pocket or the bag is empty.
            return _playerBackpacksManager.PlayerBackpacks.Backpacks.Pocket.Cells.Any(cell => cell.IsEmpty()) || _playerBackpacksManager.PlayerBackpacks.Backpacks.Bag.Cells.Any(cell => cell.IsEmpty());
        }

    }
}
