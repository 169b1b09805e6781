/*
 * Manages on-screen story markers as clones of a template view. Initialize must run first: it
 * resolves the root named StoryMarkers, lists the template and subscribes to language changes.
 * Create clones either an existing marker with the same key or the template, then wires the
 * clone's text and click, reparents it and leaves it hidden. Show hands the camera to a view, and
 * ChangeOn swaps the view's sprite and background from the settings container that matches its
 * mark type.
 */
using System;
using System.Collections.Generic;
using Acme.Localization.Interfaces;
using Acme.Localization.Signals;
using Acme.Utils;
using Markers.WinkSystem.View;
using TMPro;
using Survival.Views;
using Survival.Views.Panels;
using UnityEngine;
using Zenject;
using Markers.WinkSystem.Data;

namespace Markers.WinkSystem
{
    public class StoryMarkerController : IInitializable, IDisposable
    {
        private const string HEADER_LOCALIZATION = "StoryMarker";
        private const string ROOT_VIEW = "StoryMarkers";
        public const float MARKER_DISTANCE = 1.3f;
        
        private readonly StoryMarkerView _storyMarkerView;
        private readonly MarkerSettingsData _markerSettingsData;
        private readonly ILocalization _localization;
        private readonly LocalizationSignal.OnLanguageChanged _onLanguageChanged;
        
        private Transform _rootView;
        private Camera _camera;
        private bool _isInitialize;
        private readonly List<StoryMarkerView> _markers = new ();
        private readonly List<StoryMarkerView> _markerSaves = new ();

        private void ChangeLanguage()
        {
            // The list includes the template view itself, because CreateMarkers added it.
            _markers.ForEach(x => SetText(x));
        }

        public void Initialize()
        {
            CreateMarkers();
            _onLanguageChanged.AddListener(ChangeLanguage);
        }

        public StoryMarkerView Create(string key, Action click, Transform anchor)
        {
            StoryMarkerView marker;
            // Find returns the earliest-added marker with this key, so a repeated key clones that
            // first marker rather than the template.
            if ((marker = _markers.Find(x => x.Key == key)) == null)
            {
                marker = _storyMarkerView;
            }

            // The source is reset and activated before cloning because Instantiate copies its
            // active state. The source's previous active state is restored right after.
            marker.ChangeSprite(false);
            var wasActive = marker.gameObject.activeSelf;
            marker.gameObject.SetActive(true);
            var cache = marker;
            marker = UnityEngine.Object.Instantiate(marker, _rootView);
            cache.gameObject.SetActive(wasActive);
            _markers.Add(marker);
            if (_markerSaves.Contains(cache))
            {
                _markerSaves.Remove(cache);
            }
            marker.Initialize(anchor, key);
            SetText(marker);
            ListenButton(ref marker, click);
            SetRoot(marker);

            // Every clone leaves here switched off and inactive.
            marker.ChangeOn(false);
            marker.gameObject.SetActive(false);
            return marker;
        }

        public void Show(StoryMarkerView view)
        {
            // The camera lookup runs only on the first call. If it finds no camera, the error is
            // logged once and later calls keep passing null.
            if (!_isInitialize)
            {
                _isInitialize = true;
                _camera ??= CameraUtils.Current;
                if (_camera == null)
                {
                    Debug.LogError("Not Find Main Camera!");
                }
                    
            }
            
            view.SetCamera(_camera);
        }

        public void ChangeOn(StoryMarkerView marker, bool on)
        {
            // Needs a container whose Data equals the marker's MarkType and that holds at least
            // two sprites: index 0 for off and index 1 for on.
            var container = _markerSettingsData.ContainerPrefabs.Find(x => x.Data == marker.MarkType);
            var sprite = on ? container.Sprites[1] : container.Sprites[0];
            marker.ChangeSprite(on);
            marker.ChangeContent(on, on ? container.OnBackground : container.OffBackground);
            marker.ChangeSpriteContent(sprite);
        }

        private void SetText(StoryMarkerView marker)
        {
            // The text is looked up in the StoryMarker section, indexed by the marker's key.
            marker.Text.text = _localization[HEADER_LOCALIZATION, marker.Key];
        }

        private void ListenButton(ref StoryMarkerView marker, Action click)
        {
            marker.Button.onClick.AddListener(click.Invoke);
        }

        /// <summary>
        /// In the editor, markers go under the settings' editor root; in builds, they go under the
        /// scene root found by name.
        /// </summary>
        private void SetRoot(Component marker)
        {
            (Application.isEditor ? _markerSettingsData.EditorRootView : _rootView).ChangeTransform(marker);
        }

        private void CreateMarkers()
        {
            // The ??= keeps a root that was already resolved.
            _rootView ??= TransformUtils.FindRoot(ROOT_VIEW);
            _markers.Add(_storyMarkerView);
        }

        public void Dispose()
        {
            Disposer.DisposeAll(_markerSettingsData.EditorRootView, _rootView);
        }
    }
}
