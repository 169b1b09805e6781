/*
 * Chooses which top offers to show and saves the choice in the data service under one key.
 * Initialize loads the saved list or, if none is saved, builds a new one. CheckOffers then
 * rebuilds and saves again when any saved offer is now disabled by a condition of its type.
 * Building walks the data asset in order and keeps an offer when a condition of its type exists
 * and does not disable it, stopping once two are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.TopOffers.Conditions;
using Acme.Cloud.DataService.Interfaces;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.TopOffers
{
	public class AdvancedShopTopOffersManager : IInitializable
	{
		private readonly AdvancedShopTopOfferData _data;
		private readonly List<ITopOfferCondition> _conditions;
		private readonly IDataService _dataService;
		
		private const string SAVE_KEY = "top.offers.save";
		
		private List<AdvancedShopTopOffersSaveValue> _offers;
		
		/// <summary>
		/// Returns a copy, so callers cannot change the stored list.
		/// </summary>
		public List<AdvancedShopTopOffersSaveValue> GetCurrent() => _offers.ToList();
		
		private void CheckOffers()
		{
			foreach (var condition in _conditions)
			{
				if (_offers.Exists(x => x.Type == condition.Type && condition.IsDisable(x.Uid)))
				{
					Init();
					return;
				}
			}
		}
		
		public void Initialize()
		{
			if (Load() == false)
				Init();
			
			CheckOffers();
		}
		
		private void Init()
		{
			_offers = new List<AdvancedShopTopOffersSaveValue>();
			
			foreach (var value in _data.GetAll())
			{
				// With four enabled offers in the asset, only the first two in asset order are
				// kept.
				if (_offers.Count >= 2)
					break;
				
				foreach (var condition in _conditions)
				{
					if (condition.Type == value.Type && condition.IsDisable(value.Uid) == false)
					{
						_offers.Add(new AdvancedShopTopOffersSaveValue {Uid = value.Uid, Type = value.Type});
						break;
					}
				}
			}
			
			Save();
		}
		
		private bool Load()
		{
			if (_dataService.Has(SAVE_KEY))
				_offers = _dataService.Load<List<AdvancedShopTopOffersSaveValue>>(SAVE_KEY);
			
			return _dataService.Has(SAVE_KEY);
		}
		
		private void Save() => _dataService.Save(SAVE_KEY, _offers);
	}
}
