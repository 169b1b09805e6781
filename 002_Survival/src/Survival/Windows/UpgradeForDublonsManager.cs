/*
 * Yes/no popup that upgrades the opened station for dublons. Open finds the station whose Uid
 * matches StationManager.Opened, prices the upgrade from the level passed in, and wires the popup.
 * Yes spends the dublons through UseDublons. On success the popup hides and dispatches
 * ApplyUltraInstances, and a level marker is stored once in PlayerPrefs.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Dublons.Signals;
using Survival.Controllers;
using Survival.Models;
using Survival.Views.UIView;
using Things;
using Things.Models;
using Adrvertise;

namespace Survival.Windows{
    /// <summary>
    /// Окно улучшения станции за дублоны
    /// </summary>
    public class UpgradeForDublonsManager : AbstractWindowManager, IOpen<int>, IPopUp {
        private readonly YesNoPopup _view;
        private readonly LocalizationManager _localization;
        private readonly AnalyticsRaft _abnAnalyticsRaft;
        private readonly StationManager _stationManager;
        private readonly DublonSignals _dublonSignals;
        private readonly OnBack _onBack;
        
        private int _cost;
        private StationInstance _instance;

        public override void Listen() {
            _onBack.AddListener(delegate {
                if (!_view.gameObject.activeSelf) return;
                _onBack.RemoveListenerAll();
                OnClose();
            });
        }

        public void Open(int value) {
            int level = value;
            // Requires an opened station that is present in Stations; otherwise _instance is null
            // and the ThingType reads below fail.
            _instance = _stationManager.Stations.Find(delegate (StationInstance s) { return s.Uid == WindowSettings; });
            // Level 5 costs 100, level 6 costs 200, and any other level costs 300; the 4_3 house
            // doubles each, giving 200, 400 or 600.
            switch (level) {
                case 5:
                    _cost = 100;
                    if (_instance.ThingType == UIDTypes.STATION_4_3_HOUSE) {
                        _cost = 200;
                    }

                    break;
                case 6:
                    _cost = 200;
                    if (_instance.ThingType == UIDTypes.STATION_4_3_HOUSE) {
                        _cost = 400;
                    }

                    break;
                default:
                    _cost = 300;
                    if (_instance.ThingType == UIDTypes.STATION_4_3_HOUSE) {
                        _cost = 600;
                    }

                    break;
            }

            // Yes runs OnUpgrade and No runs OnClose. The two middle delegates rewrite the text
            // with the enough-dublons or not-enough-dublons note.
            _view.Initialize(OnUpgrade, delegate {
                _view.SetText(LocalizationKeys.ELDERIO_COSTS, _cost.ToString(), LocalizationKeys.ELDERIO_PLAYER_ENOUGH_DUBLONS);
            }, delegate {
                _view.SetText(LocalizationKeys.ELDERIO_COSTS, _cost.ToString(), LocalizationKeys.ELDERIO_PLAYER_NOT_ENOUGH_DUBLONS);
            }, OnClose);
            // The first text shows only the cost, with neither note.
            _view.SetText(LocalizationKeys.ELDERIO_COSTS, _cost.ToString());
        }

        private void OnUpgrade() {
            // Dispatch reports whether the dublons were spent; on false nothing happens and the
            // popup stays open.
            if (_dublonSignals.UseDublons.Dispatch(_cost, this)) {
                // <!-- Analytics -->
                _abnAnalyticsRaft.NewEventCombinedStationBasement(_instance.ThingType, _localization.GetLocalization(_instance.ThingType,2));
                // <!-- Analytics -->
                Hide(delegate {
                    // Applied only once the hide has completed.
                    Signals.ApplyUltraInstances.Dispatch(_instance.Uid, 1);
                    _onBack.RemoveListenerAll();
                });
                // Stations 3_3, 4_3 and the 4_3 house record level 6, and all others record level
                // 7. Each marker is added once and saved immediately.
                switch (_instance.ThingType) {
                    case UIDTypes.STATION_3_3:
                    case UIDTypes.STATION_4_3:
                    case UIDTypes.STATION_4_3_HOUSE:
                        if (Data.Data.Levels.Contains(6)) {
                            break;
                        }

                        Data.Data.Levels.Add(6);
                        Data.Save();
                        break;
                    default:
                        if (Data.Data.Levels.Contains(7)) {
                            break;
                        }

                        Data.Data.Levels.Add(7);
                        Data.Save();
                        break;
                }
            }
        }

        private void OnClose() {
            Hide(delegate {
            });
        }

        /// <summary>
        /// The station the window is about: the one opened.
        /// </summary>
        private string WindowSettings => _stationManager.Opened?.Uid;

        /// <summary>
        /// The levels the upgrades for dublons reached, kept on the device.
        /// </summary>
        private readonly SavedLevels Data = new SavedLevels();

        private class SavedLevels {
            private const string Key = "upgrade.for.dublons.levels";

            /// <summary>
            /// Loaded when the manager is created; a missing key parses "{}" into an object whose
            /// Levels is an empty list.
            /// </summary>
            public LevelsJson Data = UnityEngine.JsonUtility.FromJson<LevelsJson>(UnityEngine.PlayerPrefs.GetString(Key, "{}")) ?? new LevelsJson();

            /// <summary>
            /// Writes the whole list back as JSON under the same key.
            /// </summary>
            public void Save() => UnityEngine.PlayerPrefs.SetString(Key, UnityEngine.JsonUtility.ToJson(Data));
        }

        /// <summary>
        /// Serializable so that JsonUtility reads and writes the public Levels field.
        /// </summary>
        [Serializable]
        private class LevelsJson {
            public System.Collections.Generic.List<int> Levels = new System.Collections.Generic.List<int>();
        }
    }
}
