/*
 * Takes a moving flag, a speed, and a climb state with its direction, and checks move activity.
 */
namespace Survival.Ai.Components.Interfaces
{
	public partial interface IMoveController
	{
		bool InMove { set; }

		void CheckMoveActity();

		void SetSpeed(float speed);

		void Climb(bool state, float direction);
	}

}
