using Survival.PhotoMode.Camera.Controllers;
using UnityEngine;

namespace Survival.PhotoMode.Camera
{
	/// <summary>
	/// The field of view in units of the normal one.
	/// </summary>
	public enum UnitFOV
	{
		One = 1,
		Two = 2
	}

	/// <summary>
	/// How the photo camera looks at the player: its controller and field of view.
	/// </summary>
	public class ModelCamera
	{
		public readonly UnitFOV Fov;
		public readonly CameraControllers Controller;

		public ModelCamera(UnitFOV fov, CameraControllers controller = CameraControllers.Sphere)
		{
			Fov = fov;
			Controller = controller;
		}

		public float FieldOfView => 60f * (int)Fov;
	}

	/// <summary>
	/// Where the camera's picture goes: the render texture it draws into (the screen when none).
	/// </summary>
	public static class CameraMovement
	{
		public static void OnChangeTarget(RenderTexture target)
		{
			if (UnityEngine.Camera.main != null)
				UnityEngine.Camera.main.targetTexture = target;
		}
	}
}
