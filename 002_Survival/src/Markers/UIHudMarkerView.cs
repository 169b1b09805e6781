/*
 * Draws one screen-space panel per marker, with an optional edge arrow and a countdown. OnCreate
 * makes a hidden panel, caches the marker's Duration, TimeStamp and Recipe entries and adds an
 * empty scene root, and OnRemove tears these down. LateUpdate throttles redraws, and
 * UpdateInterface passes each marker that has a panel to DrawMarker. DrawMarker projects the
 * marker through the pointer's camera, picks arrow, panel or hiding, then places the panel and
 * lets SetGrow fill its timer. Pointer events wired in Awake re-enable the drawing, hide it or
 * flag a redraw.
 */
using System;
using Zenject;
using Markers.Models;
using Markers.Signals;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Survival.Views.UIView;
using Survival.GlobalMap.Data;
using Survival.Ai.Enemy.Models;
using Observer;
using UnityEngine;
using Observer.Interfaces;
using Spreadsheets.Time;
using Survival.Views.Panels;
using Color = UnityEngine.Color;

namespace Markers
{
    /// <summary>
    /// Keeps one panel per marker Uid, one timer data entry and one scene root per marker. OnCreate
    /// and OnRemove must stay paired.
    /// </summary>
    public class UIHudMarkerView : AbstractPanel
    {
        [SerializeField]
        private UIMarkerPanel _marker;
        [Inject]
        private UiPointer _uiPointer;
        [Inject]
        private Acme.Gui.Signals.Pause _pause;
        [Inject]
        private Acme.Gui.Signals.SharkAttacked _sharkAttacked;
        [Inject]
        private UIHudControlsPanel _controlsPanel;
        [Inject]
        private EnemyModels _enemyModels;
        [Inject]
        private ObserverManager _observerManager;
        [Inject]
        private BaseTimeProvider _timeProvider;
        private List<Marker> _markers = new List<Marker>();
        private Dictionary<string, UIMarkerPanel> _objects = new Dictionary<string, UIMarkerPanel>();
        private Dictionary<Marker, Data> _data = new Dictionary<Marker, Data>();
        private Transform _player;
        private Vector3 _lookDirection;
        private Vector3 _uiDirection;
        private Vector3 _vector3;
        private Vector3 _vector3Max;
        private Vector3 _vector3Min;
        private float _vectorLenght;
        private float _circleRad;
        private float _dot;
        private bool _update;
        private Camera _cam;
        private Coroutine _routineWaitUpdate;
        private bool _isPause;
        private bool _isAttack;
        private bool _needUpdateInterface;
        private int _delayUpdateInterface;
        private string _selectedMarker = "";
        private IObserverLite<PositionType> _playerPosition;
        private Dictionary<Marker, SceneMakerData> _sceneMarkers = new Dictionary<Marker, SceneMakerData>();

        private void Awake()
        {
            // The pointer supplies the player's transform and the camera; _cam drives the
            // projections in DrawMarker, while panel placement and the scene-marker test use
            // Camera.main.
            _player = _uiPointer.IconGPS;
            _cam = _uiPointer.UnityCamera;

            _uiPointer.Activate += Activate;
            _uiPointer.Deactivate += Deactivate;
            _uiPointer.Move += Move;
        }

        private void Start()
        {
            // The component starts disabled while it has no marker, so LateUpdate does not run
            // until OnCreate enables it.
            enabled = _markers.Count > 0;
        }

        public void OnCreate(Marker marker)
        {
            enabled = true;

            _needUpdateInterface = true;

            // Scale(0f) keeps the new panel invisible until DrawMarker scales it up at a later
            // redraw.
            UIMarkerPanel panel = Instantiate(_marker, transform);
            panel.Scale(0f);

            _markers.Add(marker);
            // Markers of the same resource share their Uid: the last one's panel is the one kept
            // under it.
            _objects[marker.Uid] = panel;

            // A Marker object may be created only once until it is removed: adding it again makes
            // Dictionary.Add throw ArgumentException.
            _data.Add(marker, new Data
            {
                Durations = marker.GetEntries<Duration>(),
                TimeStamps = marker.GetEntries<TimeStamp>(),
                Recipe = marker.GetEntry<Recipe>()
            });

            // The root is an empty GameObject; only its position is used, as the reference point
            // for the camera distance and height test in DrawMarker.
            GameObject marker3d = new GameObject();
            marker3d.name = "marker3d";
            _sceneMarkers.Add(marker, new SceneMakerData
            {
                Root = marker3d,
                On = false
            });
        }

        public void ChangeMarker(string uid, string newRomb)
        {
            // The uid must have a panel; an unknown one makes the indexer throw
            // KeyNotFoundException.
            _objects[uid].SetRomb(newRomb);
        }

        public void ChangeMarkerColor(string uid, Color color)
        {
            _objects[uid].SetColor(color, new Color(1f, 1f, 1f));
        }

        /// <summary>
        /// Takes off the marker, its scene root and the panel of its Uid (already gone when a
        /// marker of the same Uid was taken off).
        /// </summary>
        public void OnRemove(Marker marker)
        {
            _needUpdateInterface = true;

            // Dictionary and List Remove return false on a missing key or item, so removing an
            // unknown marker throws nothing.
            _data.Remove(marker);

            if (_sceneMarkers.TryGetValue(marker, out SceneMakerData sceneMarker))
            {
                Destroy(sceneMarker.Root);
                _sceneMarkers.Remove(marker);
            }

            if (_objects.Remove(marker.Uid, out var panel))
                Destroy(panel.gameObject);
            _markers.Remove(marker);
        }

        /// <summary>
        /// Redraws at most once every 61 frames, while markers exist or after a create or remove has
        /// flagged a change, so positions, arrows and timers on screen are refreshed.
        /// </summary>
        public void LateUpdate()
        {
            // While idle the counter keeps rising past 60, so the first change flagged afterwards
            // by OnCreate, OnRemove, Activate or Move is drawn on the very next frame.
            _delayUpdateInterface++;

            if ((_needUpdateInterface == true || _markers.Count > 0) && _delayUpdateInterface > 60)
            {
                _delayUpdateInterface = 0;
                _needUpdateInterface = false;
                UpdateInterface();
            }

            _update = false;
        }

        private void UpdateInterface()
        {
            // Panel keys are unique, so the inner scan draws a marker at most once; markers that
            // share a Uid are each drawn and all drive the same panel, so the last one drawn
            // decides what it shows.
            foreach (var marker in _markers)
            {
                foreach (var marker2 in _objects)
                {
                    if (marker.Uid != marker2.Key)
                    {
                        continue;
                    }

                    DrawMarker(marker);
                }
            }
        }

        private bool IsEnemyMarker(Marker marker)
        {
            foreach (var enemy in _enemyModels.Collection)
            {
                if (_enemyModels.CachedTransforms[enemy.Id].localPosition ==
                    marker.GetEntry<Vector3Entry>().GetValue())
                {
                    return true;
                }
            }

            return false;
        }

        private void Pause(bool pause)
        {
            _isPause = pause;
        }

        private void SharkAttacked(bool isAttack)
        {
            _isAttack = isAttack;
        }

        private void DisableMarker(string uid, bool withArrow)
        {
            _objects[uid].Scale(0f);

            if (withArrow == true)
            {
                _objects[uid].ShowArrow(false);
            }
        }

        private void DrawMarker(Marker marker)
        {
            // Only Enemy markers change dis, to the distance from the player to the last enemy
            // found at the marker's position; every other marker keeps 0, so it passes the radius
            // tests below whenever its radius is not negative.
            float dis = 0f;

            if (marker.Icon == "Enemy")
            {
                if (_enemyModels.Collection.Count > 0)
                {
                    foreach (var enemy in _enemyModels.Collection)
                    {
                        if (_enemyModels.CachedTransforms[enemy.Id].localPosition != marker.GetEntry<Vector3Entry>().GetValue())
                        {
                            continue;
                        }

                        dis = Vector3.Distance(_player.localPosition, _enemyModels.CachedTransforms[enemy.Id].localPosition);

                        if (dis < marker.GetEntry<RadiusEntry>().GetValue())
                        {
                            int cur;
                            cur = _markers.IndexOf(marker);
                            _markers[cur].GetEntry<Vector3Entry>().SetValue(_enemyModels.CachedTransforms[enemy.Id].localPosition);
                        }
                    }
                }
            }

            float screenWidth = Screen.width;
            float screenHeight = Screen.height;

            // Shifts the projection to the screen centre and zeroes z: on a 1920×1080 screen a
            // point at (1000, 600, 12) becomes (40, 60, 0).
            var pos = _cam.WorldToScreenPoint(marker.GetEntry<Vector3Entry>().GetValue());
            pos -= new Vector3(screenWidth / 2f, screenHeight / 2f, pos.z);

            var top = _cam.WorldToScreenPoint(marker.GetEntry<Vector3Entry>().GetValue() + Vector3.up * 0.5f);
            // This length later sizes the arrow and offsets it sideways, and once it reaches the
            // camera's pixel width or height it forces the arrow to show.
            _vectorLenght = (top - pos).magnitude;

            _vector3 = _player.localPosition - marker.GetEntry<Vector3Entry>().GetValue();
            _circleRad = Mathf.Deg2Rad * _uiPointer.transform.localRotation.eulerAngles.y;
            // Unit direction in the ground plane from the pointer's yaw: 0° gives (0, 0, 1) and
            // 90° gives (1, 0, 0).
            _uiDirection = new Vector3(Mathf.Sin(_circleRad), 0f, Mathf.Cos(_circleRad));
            _vector3Max = _player.localPosition - _cam.transform.localPosition;
            // The subtracted point lies 2 units from the marker, in the direction from the player
            // toward the camera.
            _vector3Min = _player.localPosition - (marker.GetEntry<Vector3Entry>().GetValue() - _vector3Max.normalized * 2f);

            // Horizontal unit vector across the marker-to-player line: for _vector3 = (0, 0, 1) it
            // is (-1, 0, 0), and a purely vertical _vector3 yields zero.
            var onSide = Vector3.Cross(_vector3, Vector3.up).normalized;

            var indicatorPos = _cam.transform.position + _cam.transform.forward * ((_vector3Min.magnitude - (marker.GetEntry<Vector3Entry>().GetValue() - _vector3Min.normalized * 2f).magnitude) * 2f);
            // The sign of _dot tells which side of that line the pointer faces; below it is
            // compared with the marker's screen x minus the camera's world x.
            _dot = Vector3.Dot(onSide, _uiDirection);

            // The two halves differ only in the ArrowEntry test, so this hides the panel and arrow
            // and stops whenever dis exceeds the radius.
            if (dis > marker.GetEntry<RadiusEntry>().GetValue() && marker.HasEntry<ArrowEntry>() == true || dis > marker.GetEntry<RadiusEntry>().GetValue() && marker.HasEntry<ArrowEntry>() == false )
            {
                DisableMarker(marker.Uid, true);
                return;
            }

            // The arrow shows for markers with an ArrowEntry inside the radius when the
            // raised-point length reaches the camera's pixel width or height, or when _dot and the
            // x difference share a sign.
            if (marker.HasEntry<ArrowEntry>() == true && dis <= marker.GetEntry<RadiusEntry>().GetValue() && (_vectorLenght >= _cam.pixelWidth || _vectorLenght >= _cam.pixelHeight ||
                _dot < 0f && _cam.WorldToScreenPoint(marker.GetEntry<Vector3Entry>().GetValue()).x - _cam.transform.position.x < 0f || _dot > 0f && _cam.WorldToScreenPoint(marker.GetEntry<Vector3Entry>().GetValue()).x - _cam.transform.position.x > 0f))
            {
                _objects[marker.Uid].ShowArrow(true);

                // Opposite signs reach this point only through the pixel-size test and push the
                // arrow against onSide; matching signs, or a zero _dot, push it along onSide by
                // _vectorLenght.
                if (_dot < 0f && _cam.WorldToScreenPoint(marker.GetEntry<Vector3Entry>().GetValue()).x - _cam.transform.position.x > 0f)
                {
                    indicatorPos = indicatorPos - onSide * (_vectorLenght / 1f);
                }
                else if (_dot > 0f && _cam.WorldToScreenPoint(marker.GetEntry<Vector3Entry>().GetValue()).x - _cam.transform.position.x < 0f)
                {
                    indicatorPos = indicatorPos - onSide * (_vectorLenght / 1f);
                }
                else
                {
                    indicatorPos = indicatorPos + onSide * (_vectorLenght / 1f);
                }

                _objects[marker.Uid].CreateArrow(indicatorPos, _vectorLenght);
            }
            else
            {
                _objects[marker.Uid].ShowArrow(false);
            }

            if (dis <= marker.GetEntry<RadiusEntry>().GetValue())
            {
                // Scene markers show only when the camera is more than about 25.6 units away
                // (sqrMagnitude 655) or below the root's height plus 15. Non-scene markers also
                // show while the map is open. Each root is put where its marker is now.
                _sceneMarkers[marker].Root.transform.position = marker.GetEntry<Vector3Entry>().GetValue();
                if ((marker.GetEntry<SceneEntry>().IsSceneMarker == false && _controlsPanel.Map.isActiveAndEnabled == true) ||
                    (Camera.main.transform.localPosition - _sceneMarkers[marker].Root.transform.localPosition).sqrMagnitude > 655
                    || Camera.main.transform.localPosition.y < _sceneMarkers[marker].Root.transform.localPosition.y + 15f)
                {
                    _update = true;

                    // Scale(1f) sets 1.5; the checks below may replace that with 1 or 0.7, so with
                    // nothing selected an ordinary marker stays at 1.5.
                    _objects[marker.Uid].Scale(1f);
                    SetGrow(_objects[marker.Uid], marker);
                    _objects[marker.Uid].SetPosition(marker.GetEntry<Vector3Entry>().GetValue());

                    // && binds tighter than ||, so each clause needs an empty selection; with it,
                    // the home marker, the world gift marker and the first check point of the
                    // current season get scale 1.
                    if (_selectedMarker == "" && marker.Uid == "homes" + SettingsHolder.Home.Name ||
                        _selectedMarker == "" && marker.Uid == SettingsHolder.WorldGiftEntity ||
                        _selectedMarker == "" && marker.Uid == "checkPoints" + SettingsHolder.Instance.Points.NameBySeasons[_timeProvider.GetTime().Season][0])
                    {
                        _objects[marker.Uid].transform.localScale = new Vector3(1f, 1f, 1f);
                    }
                    else if (_selectedMarker != "" && marker.Uid != _selectedMarker)
                    {
                        _objects[marker.Uid].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    }
                    else if (_selectedMarker != "" && marker.Uid == _selectedMarker)
                    {
                        _objects[marker.Uid].transform.localScale = new Vector3(1f, 1f, 1f);
                    }

                }
                else if (marker.GetEntry<SceneEntry>().IsSceneMarker == true)
                {
                    // Scene markers that fail the test are hidden with their arrow left as it is;
                    // non-scene markers that fail keep their last scale and position.
                    DisableMarker(marker.Uid, false);
                }
            }
            else
            {
                _objects[marker.Uid].Scale(0f);
                _objects[marker.Uid].ShowArrow(false);
            }
        }

        private void SetGrow(UIMarkerPanel view, Marker marker)
        {
            // Percent takes precedence over timestamps; its value is cast to int, so 42.7 shows as
            // 42 with the slider full.
            if (marker.HasEntry<Percent>() == true)
            {
                view.SetTimer(((int) marker.GetEntry<Percent>().GetValue()).ToString(), 1f, true);
            }
            else if (marker.HasEntry<Duration>() == true && marker.HasEntry<TimeStamp>() == true && _data[marker].Recipe == null)
            {
                // Here the progress is clamped to 1 so the slider stops full; the recipe branch
                // below passes NormalTime unclamped.
                float normalTime = NormalTime(marker);

                if (normalTime > 1f)
                {
                    normalTime = 1f;
                }

                view.SetTimer(GetTimer(marker), normalTime, true);
            }
            else if (marker.HasEntry<Icon>() && marker.HasEntry<Duration>() && marker.HasEntry<TimeStamp>() && _data[marker].Recipe != null)
            {
                SetChangesOnStation(marker, marker.HasEntry<Percent>() ? marker.GetEntry<Percent>().GetValue()/100f : 0f);
                view.SetTimer(GetTimer(marker), NormalTime(marker), true);
            }
            else
            {
                // These three values are exactly what UIMarkerPanel.SetTimer takes as the signal
                // to hide the slider and the text.
                view.SetTimer(null, 0f, false);
            }
        }

        private float NormalTime(Marker marker)
        {
            // Elapsed share of the first duration: a start of 1000, a duration of 60 and now 1030
            // give 0.5. The division is in float, so a zero duration yields infinity or NaN
            // instead of throwing.
            return (float)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - _data[marker].TimeStamps[0].GetValue()) / _data[marker].Durations[0].GetValue();
        }

        private string GetTimer(Marker marker)
        {
            // Seconds left until the first time stamp plus the first duration: start 1000,
            // duration 3600 and now 1600 leave 3000, shown as 50 minutes.
            return Timer(_data[marker].TimeStamps[0].GetValue() + _data[marker].Durations[0].GetValue() - DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }

        private void SetChangesOnStation(Marker marker, float percent)
        {
        }

        private string Timer(long time)
        {
            // Shows the largest whole unit, truncated: 125 gives 2 minutes and 7200 gives 2 hours.
            // Once the end has passed the value is negative and lands in the seconds branch, for
            // example -5 followed by the seconds text.
            if (time < 60f)
            {
                return time + Survival.Models.Strings.SURVIVAL_MARKER_TEXT_SECONDS;
            }
            else if (time >= 60f && time < 3600f)
            {
                return (int)(time / 60f) + Survival.Models.Strings.SURVIVAL_MARKER_TEXT_MINUTES;
            }
            else if (time >= 3600f && time < 86400f)
            {
                return (int)(time / 3600f) + Survival.Models.Strings.SURVIVAL_MARKER_TEXT_HOURS;
            }
            else if (time >= 86400f)
            {
                return (int)(time / 86400f) + Survival.Models.Strings.SURVIVAL_MARKER_TEXT_DAYS;
            }

            return null;
        }

        public void SelectMarker(string marker, bool select)
        {
            // Deselecting stores the empty string, which the scaling in DrawMarker reads as
            // nothing selected.
            _selectedMarker = select ? FindMarker(marker) : "";
        }

        private string FindMarker(string marker)
        {
            string newMarker = marker;

            // Returns the first panel key that contains the text, in dictionary order, or the text
            // itself when none does; an empty text matches the first key, since every string
            // contains it.
            foreach (var obj in _objects)
            {
                if (obj.Key.Contains(marker) == false)
                {
                    continue;
                }

                newMarker = obj.Key;
                break;
            }

            return newMarker;
        }

        private void OnDestroy()
        {
            _uiPointer.Activate -= Activate;
            _uiPointer.Deactivate -= Deactivate;
            _uiPointer.Move -= Move;
        }

        /// <summary>
        /// Entries are looked up once in OnCreate. SetGrow reads Recipe from here but checks for
        /// Duration and TimeStamp on the marker itself, and only the first element of each array is
        /// used.
        /// </summary>
        private class Data
        {
            public Survival.Models.LongEntry[] Durations;
            public Survival.Models.LongEntry[] TimeStamps;
            public Survival.Models.LongEntry Recipe;
        }

        private class SceneMakerData
        {
            public GameObject Root;
            public bool On;
        }

        /// <summary>
        /// The pointer turned on: the markers are drawn again at the next pass; turned off: they
        /// are hidden; moved: they are redrawn.
        /// </summary>
        private void Activate()
        {
            enabled = true;
            _needUpdateInterface = true;
        }

        private void Deactivate()
        {
            // Only the panel scales drop; the component stays enabled and keeps its markers, so a
            // later redraw in LateUpdate can scale the panels back up.
            foreach (var panel in _objects.Values)
                panel.Scale(0f);
        }

        private void Move() => _needUpdateInterface = true;
    }
}
