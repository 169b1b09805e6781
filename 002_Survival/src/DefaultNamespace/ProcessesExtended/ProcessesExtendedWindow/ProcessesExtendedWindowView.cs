/*
 * Sliding window view for an extended process offer. It shows a recipe slot, a dublon cost and
 * four buttons: close, buy with dublons, buy by video, and pro version. Listen attaches caller
 * actions to the buttons and Unlisten clears all four buttons' listeners. The setters fill the
 * slot and cost and show or hide the video and pro buttons.
 */
using System;
using DefaultNamespace.ProcessesExtended.ProcessesExtendedWindow;
using DG.Tweening;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.ProcessesExtended.ProcessesExtendedWindow
{
    public class ProcessesExtendedWindowView : global::Survival.Views.UIView.SlidingWindowPrefab
	{
		[SerializeField] private UIUpgradableResultSlot _recipeSlot;
		[SerializeField] private Text _costDublonText;
		[SerializeField] private UISimpleButton _closeButton;
		[SerializeField] private UISimpleButton _dublonsBuyButton;
		[SerializeField] private UISimpleButton _videoBuyButton;
		[SerializeField] private UISimpleButton _proVersionButton;

      /// <summary>
      /// Handlers are added with +=, so calling Listen twice without Unlisten runs each action
      /// twice per click.
      /// </summary>
      public void Listen(Action onBuyDublons, Action onBuyVideo,Action onPro, Action onClose)
      {
	      _closeButton.onClick += onClose.Invoke;
	      _dublonsBuyButton.onClick += onBuyDublons.Invoke;
	      _videoBuyButton.onClick += onBuyVideo.Invoke;
	      _proVersionButton.onClick += onPro.Invoke;
      }
      /// <summary>
      /// Call before listening again to avoid stacked handlers.
      /// </summary>
      public override void Unlisten()
      {
	      _closeButton.RemoveAllListeners();
	      _dublonsBuyButton.RemoveAllListeners();
	      _videoBuyButton.RemoveAllListeners();
	      _proVersionButton.RemoveAllListeners();
      }

		public void SetItem(string icon) => _recipeSlot.Set(icon);
		public void EnableItem(bool isEnable) => _recipeSlot.EnableResult(isEnable);
		/// <summary>
		/// Written as a plain integer string.
		/// </summary>
		public void SetCost(int cost) => _costDublonText.text = cost.ToString();
		/// <summary>
		/// Shows or hides the whole button object, not just its interactivity.
		/// </summary>
		public void EnableVideoButton(bool isEnable) =>
			_videoBuyButton.gameObject.SetActive(isEnable);
		public void EnableProButton(bool isEnable) =>
			_proVersionButton.gameObject.SetActive(isEnable);
	}
}
