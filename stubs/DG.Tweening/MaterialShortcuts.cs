// Stand-in for DOTween's Material shortcut DOFade (DG.Tweening): tweens the material colour's alpha.
using UnityEngine;

namespace DG.Tweening
{
    public static class MaterialShortcutExtensions
    {
        public static Tweener DOFade(this Material target, float endValue, float duration)
        {
            var t = DOTween.To(() => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration);
            t.target = target;
            return t;
        }
    }
}
