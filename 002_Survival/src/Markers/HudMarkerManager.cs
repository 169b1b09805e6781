/*
 * Connects marker signals to the HUD marker view. Attach stores the parent and subscribes
 * CreateMarker, RemoveMarker and UnLoad to the listen, unlisten and unload-level signals, and
 * Detach takes the same three handlers off again. Each created or removed Marker is passed on
 * unchanged to the view's OnCreate or OnRemove. ChangeMarker and ChangeMarkerColor forward to the
 * view by Uid.
 */
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Markers.Models;
using Survival;
using Survival.Interfaces;
using Survival.Models;
using UnityEngine;
using Markers.Signals;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Zenject;

namespace Markers
{
    public class HudMarkerManager : IHud, IPanel, ILateStepable
    {
        private readonly UIHudMarkerView _view;
        private readonly ListenMarker _listen;
        private readonly UnlistenMarker _unlisten;
        private readonly LoadLevelManager.Signals.UnloadLevel _unloadLevel;
        private readonly Survival.Views.Panels.UiPointer _uiPointer;
        private readonly DiContainer _container;

        public HudMarkerManager(UIHudMarkerView view, Survival.Views.Panels.UiPointer uiPointer,
            ListenMarker listen, UnlistenMarker unlisten, LoadLevelManager.Signals.UnloadLevel unloadLevel,
            DiContainer container)
        {
            _listen = listen;
            _unlisten = unlisten;
            _unloadLevel = unloadLevel;
            _uiPointer = uiPointer;
            _container = container;
            _view = view;
        }

        private Vector2 _firstVector2;
        private Vector2 _secondVector2;
        private float _angle;
        private Transform _parent;

        private void CreateMarker(Marker marker)
        {
            _view.OnCreate(marker);
        }

        private void RemoveMarker(Marker marker)
        {
            _view.OnRemove(marker);
        }

        public void ChangeMarker(string uid, string newRomb)
        {
            _view.ChangeMarker(uid, newRomb);
        }

        public void ChangeMarkerColor(string uid, Color color)
        {
            _view.ChangeMarkerColor(uid, color);
        }

        /// <summary>
        /// Get-only and not set in the constructor, so it stays null.
        /// </summary>
        public string Uid { get; }

        public void Attach(Transform parent)
        {
            _parent = parent;

            // Each Attach adds another subscription with +=, so Attach and Detach must alternate;
            // two Attach calls in a row would hand every marker to the view twice.
            _listen.OnEvent += CreateMarker;
            _unlisten.OnEvent += RemoveMarker;
            _unloadLevel.OnEvent += UnLoad;
        }

        public void Detach()
        {
            _listen.OnEvent -= CreateMarker;
            _unlisten.OnEvent -= RemoveMarker;
            _unloadLevel.OnEvent -= UnLoad;
        }

        public void Listen()
        {
        }

        public void Unlisten()
        {
        }

        private void UnLoad()
        {
            
        }

        /// <summary>
        /// Fixed at false, so this object never reports itself as paused.
        /// </summary>
        public bool IsPaused => false;


        public void LateStep()
        {
        }
    }
}
