/*
 * Declares the grid maths for building: turning world positions into grid locations and back,
 * flooring and ceiling positions, and giving a location's rotation, from width, length and
 * cell-size settings plus wall and ordinary rotation arrays.
 */
using System;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Object = UnityEngine.Object;

namespace Construct.Model {
    public class Coordinates {
        private const float m = .5f;
        private readonly Settings _settings;

        private readonly Quaternion[] _wallRotations1;

        private readonly Quaternion[] _wallRotations2;

        private readonly Quaternion[] _rotations;

        private readonly Vector3[] _wallRotations;

        private readonly Vector3[] _ordinaryRotations;

        /// <summary>
        /// These sizes are static, so every Coordinates instance reads and writes the same values.
        /// </summary>
        private static float _cellHeigth;
        private static float _cellWidth;

        private static float _cellLength;

        private static float _length;
        private static float _width;
        private int _index;

        public Vector3[] Rotations => default;
        public Vector3[] WallRotations => default;

        /// <summary>
        /// The parameter m hides the constant; its default is taken from the constant, so omitting
        /// it gives 0.5.
        /// </summary>
        public Vector3 ToPosition(Vector3 location, float m = Coordinates.m) => default;
        public static Vector3 ToWorld(SectionChild location) => default;
        public Location ToGrid(Vector3 position) => default;
        public Vector3 Floor(Vector3 position) => default;
        public Vector3 Ceil(Vector3 position) => default;
        public Quaternion Orientation(Location position) => default;
        public bool IsPlatform(Location position) => default;
        public bool IsWall(Location position) => default;
        private int GetIndex(int length) => default;
        public void Rotate() { }
        private Quaternion GetQuaternion(Quaternion[] array) => default;

        /// <summary>
        /// Marked Serializable so Unity can store these values as a nested field; width and length
        /// are whole numbers while cell sizes are floats.
        /// </summary>
        [Serializable]
        public class Settings {
            public int Width;
            public int Length;
            public float CellWidth;
            public float CellLength;
            public float CellHeight;
        }
    }
}
