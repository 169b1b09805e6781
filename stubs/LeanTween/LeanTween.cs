// Stand-in for LeanTween (global namespace): the delayed call, colour and local-y moves the game starts,
// run on the DOTween stand-in's frame-loop tweens; setOnComplete chains the next step.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
    internal readonly Tween Tween;
    internal LTDescr(Tween tween) { Tween = tween; }

    public LTDescr setOnComplete(System.Action onComplete)
    {
        Tween.OnComplete(() => onComplete?.Invoke());
        return this;
    }
}

public static class LeanTween
{
    public static LTDescr delayedCall(float delayTime, System.Action callback)
    {
        var t = DOVirtual.DelayedCall(delayTime, () => { }, false);
        var d = new LTDescr(t);
        d.setOnComplete(callback);
        return d;
    }

    /// <summary>Tweens the colour of the rect's graphic (an Image or Text on it).</summary>
    public static LTDescr color(RectTransform rectTrans, Color to, float time)
    {
        var graphic = rectTrans.GetComponent<Graphic>();
        if (graphic == null) return delayedCall(time, null);
        return new LTDescr(graphic.DOColor(to, time).SetEase(Ease.Linear));
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        return new LTDescr(gameObject.transform.DOLocalMoveY(to, time).SetEase(Ease.Linear));
    }
}
