/*
 * Adds sprite and fade helpers for UI. Sprite lookups here use the silent atlas lookup, so a
 * missing name yields null with no error. GetSize falls back to 100 by 100.
 */
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Other.UISupport
{
    public static class UISupport
    {
        /// <summary>
        /// A missing sprite name sets the Image's sprite to null.
        /// </summary>
        public static void SetSprite(this Image sprite, string spriteName) =>
            sprite.sprite = GetSprite(spriteName);

        public static Vector2 GetSize(string spriteName)
        {
            var _sprite = GetSprite(spriteName);
            if (_sprite == null)
                return new Vector2(100, 100);
            return new Vector2(_sprite.rect.width, _sprite.rect.height);
        } 

        public static Sprite GetSprite(string spriteName) => UIAtlases.GetSpriteWithoutErrorText(spriteName);

        /// <summary>
        /// Returns a DOTween tweener that moves the group's alpha to endValue over duration.
        /// </summary>
        public static Tweener DoAlpha(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration);
        }
    }
}
