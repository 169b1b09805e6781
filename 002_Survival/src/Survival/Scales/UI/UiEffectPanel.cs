/*
 * Keeps one UiEffect per uid under _group and a single shared background image. AddEffect creates
 * or reuses an icon by uid, ChangeEffect updates it, and ClearEffect drops it from the list and
 * plays its Off animation. Only the last uid passed to SetBackGround can hide the background.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using DefaultNamespace;
using Survival.Drag;
using Survival.Views.HintStatus;
using Survival.Views.HintStatus.Data;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Scales.UI
{
    public class UiEffectPanel : AbstractPanel
    {
        private readonly List<UiEffect> _effects = new List<UiEffect>();
        [SerializeField] private Transform _group;
        [SerializeField] private Image _background;
        [SerializeField] private UiEffect _effectPrefab;

        /// <summary>
        /// Uid of the effect that last set the background. A later SetBackGround call takes it
        /// over.
        /// </summary>
        private string _uidBack;

        public void SetBackGround(string uid, string image, float alpha)
        {
            _background.gameObject.SetActive(true);
            _uidBack = uid;
            // The alpha is applied only after the sprite has loaded.
            _background.LoadSpriteAsync(new SpriteType(SpriteType.Icons, image, SpriteType.PNG), _ => _background.SetAlpha(alpha));
        }
        
        public void ClearBackground(string uid)
        {
            if(_uidBack == uid)
            {
                _background.gameObject.SetActive(false);
            }
        }

        public UiEffect AddEffect(string uid, string icon, float fill, DiContainer di, string hintKey, Action<HintStatusDataBase> onHintClick,  Action onButtonClick)
        {
           // A new instance is created only when no effect with this uid exists yet. Otherwise
           // the existing one is re-initialised instead.
           var temp = _effects.Find(e=>e.Uid == uid);
           if (!temp)
           {
                temp = di.InstantiatePrefabForComponent<UiEffect>(_effectPrefab, _group);
                _effects.Add(temp);
           }


            
            temp.Initialize(uid, icon, fill);
            // Icons added here are always made non-interactive.
            temp.EnableInteractable(false);

            return temp;
        }
        
        public void ChangeEffect(string uid, string icon, float fill, string hintKey)
        {
            // Does nothing when no effect with this uid exists.
            _effects.Find(e => e.Uid == uid)?.Change(uid, icon, fill);
        }
        
        public void ClearEffect(string uid)
        {
            var temp = _effects.Find(e=>e.Uid == uid);
            if (temp == null)
                return;

            // Removing it from the list first means a later AddEffect with the same uid builds a
            // new instance. This object is not destroyed here; it only gets the Off trigger.
            _effects.Remove(temp);
            temp.Off();
            return;
        }
    }
}
