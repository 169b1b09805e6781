/*
 * Body part kinds, numbered 0 (Arms) to 6 (Hair).
 */
namespace Survival.Player3d
{
	public enum TypeBodyParts
	{
		Arms,
		Legs,
		Body,
		Head,
		Foots,
		Hands,
		Hair,
	}
}
