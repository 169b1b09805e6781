using System.Collections.Generic;
using Survival.Models;
using UnityEngine;

namespace ModernShop.LootBox.Data;

/// <summary>
/// CreateAssetMenu lets designers create this asset from the Unity Create menu.
/// </summary>
[CreateAssetMenu]
public class LootBoxes : DownloadableScriptableObject
{
	/// <summary>
	/// Serialized by field name; renaming it drops the list already saved in existing assets.
	/// </summary>
	[SerializeField]
	private List<LootBoxModel> _lootBoxes;

	public LootBoxModel GetLootBox(string uid)
    {
		return _lootBoxes.Find(box => box.Uid == uid);
	}

	public LootBoxes()
    {
		return;
	}

	public List<LootBoxModel> List => _lootBoxes;

	/// <summary>
	/// The boxes the buy window offers.
	/// </summary>
	[SerializeField]
	private List<LootboxBuyData> _buys = new List<LootboxBuyData>();

	public List<LootboxBuyData> Buys => _buys;

	/// <summary>
	/// The box a product sells.
	/// </summary>
	public LootBoxModel GetIapUid(string iapUid) => GetLootBox(iapUid);
}
