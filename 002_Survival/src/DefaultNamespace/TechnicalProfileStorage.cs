using System.Collections.Generic;

namespace DefaultNamespace
{
	/// <summary>
	/// The player's profile as the server keeps it for the offers: its cached offers' data, here the big backpack
	/// offer's cost. No server is asked here: the cache stays as made, with no cost.
	/// </summary>
	public static class TechnicalProfileStorage
	{
		public static TechnicalProfile Profile { get; } = new TechnicalProfile();
	}

	public class TechnicalProfile
	{
		public TechnicalProfileCache CacheData = new TechnicalProfileCache();
	}

	public class TechnicalProfileCache
	{
		public OfferCost BigBackpackOffer = new OfferCost();
	}

	public class OfferCost
	{
		public List<RewardValue> Cost = new List<RewardValue>();
	}

	/// <summary>
	/// An amount of a resource.
	/// </summary>
	public class RewardValue
	{
		public int Value;
		public LootBoxesResourceType Reward;
	}

	public enum LootBoxesResourceType
	{
		Resources,
		ResourcesInFunded
	}
}
