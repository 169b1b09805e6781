using System.Collections.Generic;
using DefaultNamespace.Data;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The ground floor being built on: the points chosen for the building, its inspector, its
    /// player side and a raised (celestial) piece, each active once chosen, and the preview there.
    /// </summary>
    public class GroundFloorData
    {
        private readonly INewBuild _build;

        public Vector3 Position;
        public Vector3 InspectorPosition;
        public Vector3 PlayerSidePosition;
        public Vector3 CelestialPosition;
        public Vector3 CelestialInspectorPosition;
        public bool ActivePosition;
        public bool ActiveInspectorPosition;
        public bool ActivePlayerSidePosition;
        public bool ActiveCelestialPosition;
        public bool ActiveCelestialInspectorPosition;

        /// <summary>
        /// The building the floor is for, the preview values at the ordinary and player-side
        /// points, the points where the preview is wrong, and the location the floor belongs to.
        /// </summary>
        public NewBuildValue Building;
        public NewBuildValue CurrentPreviewValue;
        public NewBuildValue CurrentPreviewIsPlayerSideValue;
        public List<Vector3> CurrentWrongPositions = new List<Vector3>();
        public GameObject LocationObject;

        public GroundFloorData(INewBuild build)
        {
            _build = build;
        }

        public void ChoseOrdinaryPosition(Vector3 position)
        {
            Position = position;
            ActivePosition = true;
        }

        public void ChoseOrdinaryInspectorPosition(Vector3 position)
        {
            InspectorPosition = position;
            ActiveInspectorPosition = true;
        }

        public void ChoseOrdinaryPlayerSidePosition(Vector3 position)
        {
            PlayerSidePosition = position;
            ActivePlayerSidePosition = true;
        }

        public void ChoseCelestialPosition(Vector3 position)
        {
            CelestialPosition = position;
            ActiveCelestialPosition = true;
        }

        public void ChoseCelestialInspectorPosition(Vector3 position)
        {
            CelestialInspectorPosition = position;
            ActiveCelestialInspectorPosition = true;
        }

        public void ClearCelestialPosition()
        {
            ActiveCelestialPosition = false;
        }

        public void ClearCelestialInspectorPosition()
        {
            ActiveCelestialInspectorPosition = false;
        }

        /// <summary>
        /// Whether the inspector (or the player-side) point is chosen now.
        /// </summary>
        public bool IsInspectorNow() => ActiveInspectorPosition;

        public bool IsPlayerSideInspectorNow() => ActivePlayerSidePosition;
    }
}
