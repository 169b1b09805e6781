/*
 * Holds a shark's velocity and angular settings in a read-only field.
 */
namespace Survival.Ai.Shark
{
	public class SharkController
	{
		private readonly Settings _settings;

		public class Settings
		{
			public float Velocity;
			public float Angular;
		}
	}

}
