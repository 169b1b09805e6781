/*
 * Kinds of island resource: ores, oil, plants, water, and numbered fern and flower variants.
 */
namespace Survival.Islands.ResOnIsland.Model
{
	public enum ResType
	{
		Copper,
		Bauxite,
		Iron,
		Sulfur,
		Plumbum,
		Oil,
		Tree,
		Mushroom,
		Wheat,
		Reed,
		Water,
		
		Fern1,
        Fern2,
        Fern3,
        Fern4,

        Flower1,
        Flower2,
        Flower3,
        Flower4,
    }
}
