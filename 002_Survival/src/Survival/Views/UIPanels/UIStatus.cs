/*
 * Shows one player status (identified by _uid) as a bar with texts, an icon and an extra marker
 * object. The same component serves both the player screen, where it animates in through Show and
 * Hide, and the backpack view, where it prints value and max and toggles a per-instance fill
 * material. OnAnimationDone reveals the marker only if the last request was Show.
 */
using System;
using Survival.Views.Other;
using Survival.Views.HintStatus;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIPanels
{
	public class UIStatus : MonoBehaviour
	{
		[SerializeField]
		private string _uid;

		[SerializeField]
		private Animator _animator;

		[SerializeField]
		private Text _currentAmount;

		[SerializeField]
		private Text _maxAmount;

		[SerializeField]
		private GameObject _poloska;

		[SerializeField]
		private ContinuousFillImage _image;

		[SerializeField]
		private Image _icon;

		private bool _isVisible;

		private HintStatusComponent _myHint;

		public string Uid
		{
			get
			{
				return this._uid;
			}
		}

		private void OnEnable()
		{
			if (this._poloska != null)
			{
				// The marker always starts hidden on enable and reappears only through
				// OnAnimationDone or the cold/exposure check.
				this._poloska.SetActive(false);
			}
		}

		public void Show()
		{
			this._isVisible = true;
			this._animator.Play("show");
		}

		public void Hide()
		{
			this._isVisible = false;
			this._animator.Play("hide");
		}

		public void OnAnimationDone()
		{
			if (this._isVisible)
			{
				if (this._poloska != null)
				{
					this._poloska.SetActive(true);
				}
			}
		}

		public void SetValue(float value, float max, bool isPlayerScreen, bool inverse)
		{
			if (isPlayerScreen)
			{
				if (this._maxAmount != null)
				{
					// Max values below 2 keep one decimal ("1.5"); larger ones are rounded to
					// whole numbers ("100").
					if (max < 2f)
					{
						this._maxAmount.text = max.ToString("N1");
					}
					else
					{
						this._maxAmount.text = max.ToString("N0");
					}
				}
				// The bar animates in only when it is not yet visible and value lies strictly
				// between 0 and max. A value of 0 or a full bar never triggers Show here.
				if (this.ShowStatusOnPlayerScreen(value, max, inverse) && !this._isVisible && !(value >= max) && !(value <= 0f))
				{
					this.Show();
					return;
				}
			}
			else
			{
				this.ShowStatusInBackpack(value, max);
			}
		}

		private bool ShowStatusOnPlayerScreen(float value, float max, bool inverse)
		{
			bool result;
			// For cold and exposure, the marker lights when value exceeds max, or when value is
			// negative and inverse is set.
			if (this._uid == "cold" || this._uid == "exposure")
			{
				if (this._poloska != null)
				{
					if ((value < 0f && inverse) || value > max)
					{
						this._poloska.SetActive(true);
					}
					else
					{
						this._poloska.SetActive(false);
					}
				}
			}
			if (this._poloska != null)
			{
				// An active marker suppresses showing. Without a marker, any uid containing "drug"
				// is suppressed.
				result = !this._poloska.activeSelf;
			}
			else
			{
				result = !this._uid.Contains("drug");
			}
			return result;
		}

		private void ShowStatusInBackpack(float value, float max)
		{
			bool showFill = true;
			// These four climate statuses hide both texts, and they drop the fill material when
			// value equals max.
			if (this._uid == "cold" || this._uid == "overheat" || this._uid == "wet" || this._uid == "exposure")
			{
				this._currentAmount.gameObject.SetActive(false);
				this._maxAmount.gameObject.SetActive(false);
				if (value == max)
				{
					showFill = false;
				}
			}
			else if (showFill)
			{
				if (max < 2f)
				{
					// Both numbers are already formatted strings, so the text reads like "0.5/1.5"
					// or "37/100".
					this._maxAmount.text = string.Format("{0}/{1:N1}", value.ToString("N1"), max.ToString("N1"));
				}
				else
				{
					this._maxAmount.text = string.Format("{0}/{1:N0}", value.ToString("N0"), max.ToString("N0"));
				}
			}
			if (showFill)
			{
				// A new Material copied from _fillMaterial is assigned to all three references, so
				// fill changes on this bar do not alter the shared material.
				this._image.fillMaterial = (this._image.gameObject.GetComponent<Image>().material = (this._image._fillMaterial = new Material(this._image._fillMaterial)));
			}
			else
			{
				this._image.gameObject.GetComponent<Image>().material = null;
			}
		}
	}
}
