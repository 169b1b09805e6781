/*
 * Names 39 resource groups, each with an explicit int running from Enemy = 0 through
 * CommonLocations = 38 in order with no gaps. Because every value is written out, members can be
 * moved in the source without changing their numbers. Giving a member a different number, however,
 * changes what any stored int maps to.
 */
namespace ResourcesController {
	// Namespace: ResourcesController
	[Il2CppDummyDll.Token(Token = "0x200008D")]
	public enum ResourceFolders
	{
		/// <summary>
		/// Enemy holds 0, so a field of this type that was never set reads as Enemy rather than as
		/// no group.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x400027C")]
		Enemy = 0,
		[Il2CppDummyDll.Token(Token = "0x400027D")]
		ResOnGardenbed = 1,
		[Il2CppDummyDll.Token(Token = "0x400027E")]
		Trash = 2,
		[Il2CppDummyDll.Token(Token = "0x400027F")]
		Grass = 3,
		[Il2CppDummyDll.Token(Token = "0x4000280")]
		Drop = 4,
		[Il2CppDummyDll.Token(Token = "0x4000281")]
		ResourcesOnIsland = 5,
		[Il2CppDummyDll.Token(Token = "0x4000282")]
		Islands = 6,
		[Il2CppDummyDll.Token(Token = "0x4000283")]
		Rafts = 7,
		/// <summary>
		/// Names starting with Common are spread across 8, 20, 22, 23, 25 and 38 rather than kept
		/// together, so their numbers say nothing about grouping.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4000284")]
		Common = 8,
		[Il2CppDummyDll.Token(Token = "0x4000285")]
		ConstructionDesert = 9,
		[Il2CppDummyDll.Token(Token = "0x4000286")]
		Tools = 10,
		[Il2CppDummyDll.Token(Token = "0x4000287")]
		Clothes = 11,
		[Il2CppDummyDll.Token(Token = "0x4000288")]
		Player = 12,
		[Il2CppDummyDll.Token(Token = "0x4000289")]
		Intro = 13,
		[Il2CppDummyDll.Token(Token = "0x400028A")]
		Pickables = 14,
		[Il2CppDummyDll.Token(Token = "0x400028B")]
		Map = 15,
		[Il2CppDummyDll.Token(Token = "0x400028C")]
		Environment = 16,
		[Il2CppDummyDll.Token(Token = "0x400028D")]
		WindowPremium = 17,
		[Il2CppDummyDll.Token(Token = "0x400028E")]
		Atlases = 18,
		[Il2CppDummyDll.Token(Token = "0x400028F")]
		Windows = 19,
		[Il2CppDummyDll.Token(Token = "0x4000290")]
		CommonGraphic = 20,
		[Il2CppDummyDll.Token(Token = "0x4000291")]
		WindowOffer = 21,
		[Il2CppDummyDll.Token(Token = "0x4000292")]
		CommonMaterials = 22,
		[Il2CppDummyDll.Token(Token = "0x4000293")]
		CommonModels = 23,
		[Il2CppDummyDll.Token(Token = "0x4000294")]
		Graphic = 24,
		[Il2CppDummyDll.Token(Token = "0x4000295")]
		CommonTextures = 25,
		[Il2CppDummyDll.Token(Token = "0x4000296")]
		Localization = 26,
		[Il2CppDummyDll.Token(Token = "0x4000297")]
		Music = 27,
		[Il2CppDummyDll.Token(Token = "0x4000298")]
		Trees = 28,
		[Il2CppDummyDll.Token(Token = "0x4000299")]
		LocationTiles = 29,
		[Il2CppDummyDll.Token(Token = "0x400029A")]
		Construction = 30,
		[Il2CppDummyDll.Token(Token = "0x400029B")]
		Locations = 31,
		[Il2CppDummyDll.Token(Token = "0x400029C")]
		Sounds = 32,
		[Il2CppDummyDll.Token(Token = "0x400029D")]
		MusicLocations = 33,
		[Il2CppDummyDll.Token(Token = "0x400029E")]
		Props = 34,
		[Il2CppDummyDll.Token(Token = "0x400029F")]
		Geyser = 35,
		[Il2CppDummyDll.Token(Token = "0x40002A0")]
		WindowSprites = 36,
		[Il2CppDummyDll.Token(Token = "0x40002A1")]
		Scenes = 37,
		/// <summary>
		/// The highest value; a new member given 39 keeps the run without gaps and leaves every
		/// existing number where it is.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x40002A2")]
		CommonLocations = 38,
	}
}
