/*
 * Collects cubes and lines handed in by other code and draws all of them as scene gizmos on every
 * OnDrawGizmos pass. Entries stay in the lists until ClearCubes or ClearLines is called, so each
 * gizmo is redrawn every time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Other
{
	public class DrawGizmo : MonoBehaviour
	{
		private readonly List<Cube> _cubes = new List<Cube>();
		private readonly List<Line> _lines = new List<Line>();
	
		/// <summary>
		/// Cubes added without a colour are drawn blue.
		/// </summary>
		public void AddCubeForDraw(Vector3 center, Vector3 size) => AddCubeForDraw(center, size, Color.blue);

		public void AddCubeForDraw(Vector3 center, Vector3 size, Color color) => _cubes.Add(new Cube
		{
			Center = center,
			Size = size,
			Color = color
		});

		public void AddLineForDraw(Vector3 start, Vector3 end, Color color) => _lines.Add(new Line
		{
			Start = start,
			End = end,
			Color = color
		});

		public void ClearCubes() => _cubes.Clear();

		public void ClearLines() => _lines.Clear();

		private void OnDrawGizmos()
		{
			foreach (var point in _cubes)
			{
				// Gizmos.color is shared global state, so it is set again for each entry before
				// drawing.
				Gizmos.color = point.Color;
				Gizmos.DrawCube(point.Center, point.Size);
			}
			
			foreach (var point in _lines)
			{
				Gizmos.color = point.Color;
				Gizmos.DrawLine(point.Start, point.End);
			}
		}
		
		private class Cube
		{
			public Vector3 Center;
			public Vector3 Size;
			public Color Color;
		}
		
		private class Line
		{
			public Vector3 Start;
			public Vector3 End;
			public Color Color;
		}
	}
}
