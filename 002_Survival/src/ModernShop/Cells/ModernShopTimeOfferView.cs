/*
 * A big shop cell for a time offer that keeps the TimeOffer given to SetOffer, an injected
 * TimeOfferHelper and a Text for the remaining time, and declares a per-frame Update.
 */
using DefaultNamespace.ModernShop;
using DefaultNamespace.TimeOffers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace ModernShop.Cells;

public class ModernShopTimeOfferView : ModernShopBigCellView
{
	[SerializeField]
	private Text _timerRemaingText;

	private TimeOffer _offer;

	[Inject]
	private TimeOfferHelper _timeOfferHelper;

	protected override void Set(Data data)
    {
		return;
	}

	public void SetOffer(TimeOffer offer)
    {
		return;
	}

	private void Update()
    {
		return;
	}

	public ModernShopTimeOfferView()
    {
		return;
	}
}
