/*
 * Moves its own game object, the scene root, every frame unless paused. The step is the vertical
 * direction times SpeedY times deltaTime. FlyManager sets the direction through Up and Down and
 * polls TileIsFlied. The Shift methods move the root by fixed offsets and add the same offsets to
 * FlyManager.Position. Reset kills every tween, puts the root back at its start point and clears
 * both directions.
 */
using System.Collections.Generic;
using DG.Tweening;
using Statistics.Signals;
using Survival.Components;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using Zenject;
using Acme.Gui.Signals;

namespace DefaultNamespace
{
    public class FlyView : MonoBehaviour
    {
        [Inject] private MovementControllerSettings _mvSettings;
        [Inject] private ApplicationQuit _applicationQuit;

        private GameObject _scene;
        private float _directionY;
        private float _directionX;
        private bool _isPause;

        private List<DataBans> _list;

        public bool IsChangeAltitude => _directionY != 0;

        public void Down()
        {
            _directionY = -1;
        }

        public void Up(bool isVertical)
        {
            // FlyManager calls Up(false) each flying tick, giving 0.55; the full rate of 1 applies
            // only to vertical climbs.
            _directionY = isVertical ? 1f : 0.55f;
        }

        public void StopDown()
        {
            _directionY = 0;
        }   

        private void Update()
        {
            if (_isPause)
                return;

            // Z takes the vertical direction too, so climbing also moves forward and descending
            // moves back. At 0.55 with SpeedY 10, the root gains 5.5 units per second on both y
            // and z.
            _scene.transform.position += new Vector3(0, _directionY, _directionY + _directionX) * _mvSettings.Settings.SpeedY * Time.deltaTime;
        }

        public bool TileIsFlied(int cellSize, int currentTile)
        {
            // With cellSize 100, z 250 and x 120: 100*100*(2+2) = 40000, plus 100*1 = 40100. Any
            // value other than currentTile counts as a new tile, and the int casts truncate toward
            // zero.
            var tile = cellSize * cellSize * (2 + (int)(_scene.transform.position.z / cellSize));
            tile += cellSize * (int)(_scene.transform.position.x / cellSize);
            if (tile == currentTile)
                return false;

            return true;
        }

        public Vector3 ShiftX()
        {
            var shift = new Vector3(-4f, 0, 0);
            _scene.transform.position += shift;
            FlyManager.Position += shift;
            return shift;
        }
        public Vector3 ShiftXZ()
        {
            var shift = new Vector3(-5.5f, 0, -5.5f);
            _scene.transform.position += shift;
            FlyManager.Position += shift;
            return shift;
        }
        public Vector3 ShiftY()
        {
            var shift = new Vector3(0, 2f, 0);
            _scene.transform.position += shift;
            FlyManager.Position += shift;
            return shift;
        }

        public void SetPause(bool isPauseNow)
        {
            _isPause = isPauseNow;
        }

        private void OnApplicationQuit()
        {
            _applicationQuit.Invoke();
        }

        public void Reset()
        {
            DOTween.KillAll();
            _scene.transform.localPosition = new Vector3(-50000, 96.22f, 0);
            FlyManager.Position = new Vector3(-50000, 96.22f, 0);
            _directionY = 0;
            _directionX = 0;
        }

        /// <summary>
        /// The scene root this view moves; it is the object the view sits on.
        /// </summary>
        public Transform origin => _scene.transform;

        /// <summary>
        /// _scene is only set here, so Update, the Shift methods and TileIsFlied depend on Awake
        /// having run.
        /// </summary>
        private void Awake()
        {
            _scene = gameObject;
        }

        /// <summary>
        /// True while the player is placing a construction.
        /// </summary>
        public bool IsCraftMenu { get; set; }
    }
}
