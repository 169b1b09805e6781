/*
 * Animates an Image's fillAmount from its current value to a target, taking a time proportional to
 * the distance. It reads unscaled time, so it keeps moving while Time.timeScale is zero. Set
 * clamps the target, records where it starts and enables the component; Update interpolates
 * linearly. The end callback runs once, when the fill reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace Survival.Views.Other
{
  [RequireComponent(typeof(Image))]
  public class ContinuousFillImage : MonoBehaviour
  {
    [SerializeField]
    private float _timeForFullFill = 3.5f;

    [SerializeField]
    private Color _redColorPoloska;
    [SerializeField]
    private Color _ordinaryColorPoloska;

    private Image _image;
    private float _newValue = 0;
    private float _startValue = 0;
    private float _startTime = 0;
    private float _fillTime = 0;
    private Action _onEnd;

    public void Set(float value)
    {
      if (value >= 1)
      {
        value = 1;
      }
      else if (value <= 0)
      {
        value = 0;
      }

      this._newValue = value;
      this._startValue = _image.fillAmount;
      this._startTime = Time.unscaledTime;
      // Example: going from 0.2 to 0.9 with the default 3.5 takes 0.7 × 3.5 = 2.45 s.
      this._fillTime = Mathf.Abs(this._startValue - this._newValue) * this._timeForFullFill;
      this.enabled = true;
    }

    public void SetCallback(Action onEnd)
    {
      this._onEnd = onEnd;
    }

    private void Update()
    {
      if (this.enabled == true)
      {
        // The component stops only when both the target and the fill are at 1. For a lower target
        // it stays enabled and keeps writing the target each frame.
        if (_image.fillAmount >= 1 && this._newValue >= 1)
        {
          _onEnd?.Invoke();
          _onEnd = null;
          this.enabled = false;
        }
        else
        {
          var timeValue = Time.unscaledTime - this._startTime;
          // A zero duration (target equal to the current fill) jumps straight to the end and
          // avoids dividing by zero.
          var state = this._fillTime > 0 ? Mathf.Min(timeValue / this._fillTime, 1f) : 1f;

          var newValue = this._startValue + (this._newValue - this._startValue) * state;
          newValue = Mathf.Clamp(newValue, 0f, 1f); ;
          _image.fillAmount = newValue;
          if (newValue >= 1)
          {
            // Cleared after invoking so the callback fires once; the next frame then meets the
            // check above and disables the component.
            _onEnd?.Invoke();
            _onEnd = null;
          }
        }
      }
    }

    private void Awake()
    {
      _image = gameObject.GetComponent<Image>();
      // Awake must run before Set, since Set reads _image; disabling here keeps Update idle until
      // the first Set.
      this.enabled = false;
    }

    public void SetRedColor(bool isText)
    {
      // True gives white; false gives the serialized red color.
      _image.color = isText ? Color.white : _redColorPoloska;
    }

    /// <summary>
    /// The fill's own material, and the one it is copied from (a meter copies it so that its fill
    /// changes no other meter's).
    /// </summary>
    public Material fillMaterial;
    public Material _fillMaterial;
  }
}
