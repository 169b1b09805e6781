/*
 * Static helpers that take three or four Vector2 control points and a parameter t; both return the
 * zero vector for any input.
 */
using UnityEngine;

namespace Helpers.Bezier
{
	public static class Bezier
	{
		public static Vector2 EvaluateQuadratic(Vector2 a, Vector2 b, Vector2 c, float t)
		{
			return default(Vector2);
		}

		public static Vector2 EvaluateCubic(Vector2 a, Vector2 b, Vector2 c, Vector2 d, float t)
		{
			return default(Vector2);
		}
	}
}
