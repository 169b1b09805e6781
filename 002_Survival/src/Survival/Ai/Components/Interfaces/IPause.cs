/*
 * Pauses or resumes an implementer through a write-only flag; ILocator and IMover extend it.
 */
namespace Survival.Ai.Components.Interfaces
{
	public interface IPause
	{
		bool Pause { set; }
	}

}
