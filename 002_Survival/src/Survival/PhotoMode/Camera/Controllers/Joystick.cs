namespace Survival.PhotoMode.Camera.Controllers
{
	/// <summary>
	/// One AxisActive per degree of freedom: three moves and three rotations.
	/// </summary>
	public class Joystick
	{
		public AxisActive Straight;
		public AxisActive Sideways;
		public AxisActive UpDown;
		public AxisActive Pitch;
		public AxisActive Yaw;
		public AxisActive Roll;

		/// <summary>
		/// The object the move stick moves (the photo camera).
		/// </summary>
		public UnityEngine.Transform Stick;
	}
}
