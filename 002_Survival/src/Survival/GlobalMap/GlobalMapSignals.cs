/*
 * Partial class holding a public StartSwim signal field.
 */
namespace Survival.GlobalMap
{
	public partial class GlobalMapSignals
	{
		public StartSwimSingal StartSwim;
	}
}
