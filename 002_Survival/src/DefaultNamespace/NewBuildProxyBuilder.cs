/*
 * Runs the building flow on top of INewBuild and its preview. BuildFromPreview and Load pass a uid
 * to BuildNow.Load or BuildProxy with callbacks that register the new instance's stations and
 * clear IsOrdinary. Load places the starting building: it turns the player's yaw into one of four
 * candidate lines, takes the nearest candidate, prunes the line, builds, reloads the pruned
 * entries and anchors the location object under the preview. Separately, one Construction at a
 * time is previewed, checked each Tick and built on a later place-search signal. Most methods read
 * _build.CurrentGroundFloor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Construct.Model;
using Construct.Replace.Signals;
using DefaultNamespace.Data;
using DefaultNamespace.Places;
using DefaultNamespace.Preview;
using DG.Tweening;
using NewBuild.GameDesignerData;
using Survival.Components;
using Survival.Controllers;
using Survival.Helpers.ColliderBarriers;
using Survival.Signals;
using UnityEngine;
using UnityRandom = UnityEngine.Random;
using Position = UnityEngine.Vector3;
using Tags = Constants.Tags;

namespace DefaultNamespace
{
    /// <summary>
    /// As a Zenject ITickable, Tick is called once per frame when the class is bound through
    /// Zenject.
    /// </summary>
    public class NewBuildProxyBuilder : Zenject.ITickable
    {
        private readonly INewBuild _build;
        private readonly INewBuildPreview _buildPreview;
        private readonly NewBuildSettings _settings;
        private readonly ReplaceSignals _replaceSignals;
        private readonly NewBuildInstaller.BuildNow _buildNow;
        private readonly StationManager _stationManager;
        private readonly ISkinsSelector _skinsSelector;
        private readonly StartAltCorrection _startAltCorrection;
        private readonly IColliderBarriers _colliderBarriers;
        private readonly NewConstructions _constructions;
        private readonly IPlaceGenerator _placeGenerator;
        public const string ORDINARY_KEY = "ordinary_build";
        public const string SANDBOX_KEY = "sandbox_build";

        private void OnRotate()
        {
            _placeGenerator.Reset();
        }

        public void PreviewShow(string uid, bool alwaysWrong)
        {
            _buildPreview.Show(uid, alwaysWrong);
        }

        public void SetPreviewAltCorrection(float correction)
        {
            _buildPreview.SetAltCorrection(correction);
        }

        /// <summary>
        /// The skin is drawn for the given uid from the current ground floor's building data, so a
        /// ground floor must be set; EraseAll leaves none.
        /// </summary>
        public void SetSkin(string buildingUid)
        {
            var rnd = _skinsSelector.GetRandomSkin(buildingUid, _build.CurrentGroundFloor.Building.Data);
            _buildPreview.SetSkin(rnd);
        }

        /// <summary>
        /// Hides by switching the preview to the construction-mode uid, never marked always-wrong,
        /// rather than removing it.
        /// </summary>
        public void PreviewHide()
        {
            var uid = _settings.ConstructionModeUid;
            _buildPreview.Show(uid, false);
        }

        /// <summary>
        /// Player-side buildings are checked against the player-side inspector, all others against
        /// the ordinary one.
        /// </summary>
        public bool IsPreviewRight()
        {
            var isPreviewRight = _build.CurrentGroundFloor.Building.Data.PlayerSide ?
                _build.CurrentGroundFloor.IsPlayerSideInspectorNow() : _build.CurrentGroundFloor.IsInspectorNow();
            return isPreviewRight;
        }

        public void BuildFromPreview()
        {
            // For player-side buildings the player-side preview value, when present, replaces the
            // ordinary one; col is both what foundation clearing checks and what the callback
            // registers.
            var isPlayerSide = _build.CurrentGroundFloor.Building.Data.PlayerSide;
            var uid = ORDINARY_KEY;
            var col = _build.CurrentGroundFloor.CurrentPreviewValue;
            if (isPlayerSide && _build.CurrentGroundFloor.CurrentPreviewIsPlayerSideValue != null)
            {
                col = _build.CurrentGroundFloor.CurrentPreviewIsPlayerSideValue;
            }
            // Runs once the instance exists: registers its stations, sets the builder back to
            // ORDINARY_KEY, clears IsOrdinary and tells the place generator a build happened.
            void Callback(GameObject instance)
            {
                OnBuildNow(col, instance);
                _settings.SetBuilder(uid);
                _settings.SetIsOrdinary(false);
                _placeGenerator.OnBuild();
            }
            // Foundations are cleared before the load starts, not in the callback.
            DestroyFoundationIfNeeded(col);
             // Player-side buildings load with the player-side rotation; the others get both
             // prefab lists and the current IsOrdinary flag.
             if (isPlayerSide)
             {
                 _buildNow.Load(uid, true, _settings.PlayerSideRotateValue, 0f, false,
                     Callback);
             }
             else
             {
                 _buildNow.Load(uid, _settings.OrdinaryPrefabs, _settings.ExtraPrefabs, 
                     _settings.IsOrdinary, true, 0, false, Callback);
             }
        }

        /// <summary>
        /// Works like the parameterless overload, except the callback ends with onBuild in place of
        /// notifying the place generator, so onBuild must not be null.
        /// </summary>
        public void BuildFromPreview(Action onBuild)
        {
            var isPlayerSide = _build.CurrentGroundFloor.Building.Data.PlayerSide;
            var uid = ORDINARY_KEY;
            var col = _build.CurrentGroundFloor.CurrentPreviewValue;
            if (isPlayerSide && _build.CurrentGroundFloor.CurrentPreviewIsPlayerSideValue != null)
            {
                col = _build.CurrentGroundFloor.CurrentPreviewIsPlayerSideValue;
            }            
            void Callback(GameObject instance)
            {
                OnBuildNow(col, instance);
                _settings.SetBuilder(uid);
                _settings.SetIsOrdinary(false);
                onBuild();
            }
            DestroyFoundationIfNeeded(col);
            if (isPlayerSide)
            {
                _buildNow.Load(uid, true, _settings.PlayerSideRotateValue, 0f, false,
                    Callback);
            }
            else
            {
                _buildNow.Load(uid, _settings.OrdinaryPrefabs, _settings.ExtraPrefabs, 
                    _settings.IsOrdinary, true, 0, false, Callback);
            }
        }

        /// <summary>
        /// Acts only for previews with foundations. A wrong position counts when a direct child of
        /// the position holder sits on it and carries the NO_BUILD_ZONE_PREVIEW tag; Unity's
        /// Vector3 comparison allows a tiny tolerance. A position matched by several such children
        /// is listed, and handled, once per match.
        /// </summary>
        private void DestroyFoundationIfNeeded(NewBuildValue preview)
        {
            if (!preview.HasFoundations) return;
            var wrongPositions = _build.CurrentGroundFloor.CurrentWrongPositions;
            var valid = new List<Vector3>();
            var len = wrongPositions.Count;
            for (var i = 0; i < len; ++i)
            {
                var pos = wrongPositions[i];
                var go = _build.PositionHolder.Position;
                foreach (Transform child in go.transform)
                {
                    if (child.position != pos) continue;
                    if (!child.gameObject.CompareTag(Tags.NO_BUILD_ZONE_PREVIEW)) continue;
                    valid.Add(pos);
                }
            }
            foreach (var pos in valid)
            {
                DestroyFoundationAtPos(pos);
            }
        }

        /// <summary>
        /// Checks the transforms GetAllChildren returns for each direct child of the position
        /// holder, looking for NO_BUILD_ZONE objects at pos. Each match shrinks to a flat (0, 0.05,
        /// 0) over half a second and is deactivated only when that tween completes, so it vanishes
        /// with an animation instead of at once.
        /// </summary>
        private void DestroyFoundationAtPos(Vector3 pos)
        {
            var go = _build.PositionHolder.Position;
            foreach (Transform child in go.transform)
            {
                var children = child.GetAllChildren();
                for (var i = children.Length - 1; i >= 0; --i)
                {
                    var c = children[i];
                    if (c.position != pos) continue;
                    if (!c.gameObject.CompareTag(Tags.NO_BUILD_ZONE)) continue;
                    // Detaching first takes the shrinking object out of the holder's hierarchy, so
                    // later scans of it skip this object.
                    c.SetParent(null);
                    // Killing the tweens that target this transform keeps an earlier scale tween
                    // from fighting the new one.
                    DOTween.Kill(c);
                    c.DOScale(new Vector3(0, 0.05f, 0), 0.5f).OnComplete(() =>
                    {
                        c.gameObject.SetActive(false);
                    });
                }
            }            
        }

        /// <summary>
        /// isOrdinary picks OrdinaryBuildData or BuildData. It requires a GameObject with the
        /// player tag, at least one ordinary prefab, a non-empty candidate line and active objects
        /// named position_for_correct_location and position_for_locations.
        /// </summary>
        public void Load(bool isOrdinary)
        {
            _build.LoadGeneration();
            // The same anchoring this callback does is also run directly at the end of Load.
            _build.EndLoadGeneration = OnEndLoadGeneration;
            var data = isOrdinary ? _constructions.Data.OrdinaryBuildData : _constructions.Data.BuildData;            
            var uid = data.Uid;
            var player = GameObject.FindWithTag(Tags.PLAYER);
            var pos = player.transform.position;
            pos.y = _constructions.Data.Y;
            var pol = player.transform.rotation;
            // The yaw is taken in degrees, and the per-side offsets below work on that value.
            var rot = pol.eulerAngles.y;
            var curRot = 0f;
            var fixedRot = rot;
            // Each builder side turns the yaw into curRot with its own offset, a signed difference
            // when RotatedPlayer is set and an absolute one otherwise. E.g. south, not rotated,
            // yaw 200: |200 - 90| + 1 = 111. An unlisted builder leaves curRot at 0, which selects
            // the right-hand line.
            switch (data.Builder)
            {
                case "south":
                    {
                        fixedRot = 90;
                        if (data.RotatedPlayer)
                        {
                            curRot = rot - fixedRot;
                        }
                        else
                        {
                            curRot = Mathf.Abs(rot - fixedRot);
                            ++curRot;
                        }

                        break;
                    }
                // E.g. east, not rotated, yaw 200: |20 + 90| = 110, then +180 since eulerAngles.y
                // is never negative, giving 290; rotated, yaw 100: 100 - 270 = -170.
                case "east":
                    {
                        fixedRot = -90;
                        if (data.RotatedPlayer)
                        {
                            curRot = rot - (fixedRot + 360);
                        }
                        else
                        {
                            curRot = Mathf.Abs((rot - 180) - fixedRot);
                            if (rot < 0)
                            {
                                curRot -= 180;
                            }
                            else
                            {
                                curRot += 180;
                            }
                        }
                        break;
                    }
                // E.g. north, not rotated, yaw 10: |10 - 180| + 1 + 2 = 173.
                case "north":
                    {
                        fixedRot = 180;
                        if (data.RotatedPlayer)
                        {
                            curRot = rot - fixedRot;                            
                        }
                        else
                        {
                            curRot = Mathf.Abs(rot - fixedRot);
                            ++curRot;
                            curRot += 2;
                        }                     
                        break;
                    }
                // E.g. west at yaw 0 gives -1 when rotated and -2 when not.
                case "west":
                    {
                        fixedRot = 0;
                        if (data.RotatedPlayer)
                        {
                            curRot = rot - fixedRot;
                            --curRot;
                        }
                        else
                        {
                            curRot = Mathf.Abs(rot - fixedRot);
                            curRot -= 2;
                        }
                        break;
                    }
            }
            // A negative value becomes its magnitude plus 2: -170 turns into 172 and -1 into 3.
            if (curRot < 0)
            {
                curRot = Mathf.Abs(curRot) + 2;
            }
            // GetGroundFloor matches only 0, 90, 180 and 270, so the rotation is rounded to the
            // nearest of these.
            var rotInt = ((int)Mathf.Round(curRot / 90f) % 4) * 90;
            var curLine = GetGroundFloor(rotInt);
            // Picks the candidate nearest the player by x plus z distance, e.g. an item at (3, 0,
            // 4) is 7 from a player at the origin. Only distances under 1000 can win; if none
            // does, the first entry stays selected.
            var dis = 1000f;
            var selected = curLine[0];
            var len = curLine.Count;
            var playerPos = player.transform.position;
            for (var i = 0; i < len; ++i)
            {
                var item = curLine[i];
                var len2 = Mathf.Abs(item.Position.Position.x - playerPos.x) + Mathf.Abs(item.Position.Position.z - playerPos.z);
                if (!(len2 < dis)) continue;
                // Each new closest item is moved to the list end while the loop runs forward; the
                // index steps back so the item shifted into its slot is still checked.
                curLine.Remove(item);
                curLine.Add(item);
                --i;
                selected = item;
                dis = len2;
            }
            var newPos = selected.Position.Position;
            // The selected spot becomes the ordinary, inspector and player-side position of the
            // current ground floor.
            _build.CurrentGroundFloor.ChoseOrdinaryPosition(selected.Position.Position);
            _build.CurrentGroundFloor.ChoseOrdinaryInspectorPosition(selected.Position.Position);
            _build.CurrentGroundFloor.ChoseOrdinaryPlayerSidePosition(selected.Position.Position);
            _skinsSelector.Set(null);
            _skinsSelector.Set(data);
            var rnd = _skinsSelector.GetRandomSkin(uid, data);
            var isOrd = false;
            // This random uid is consulted only at the end of the else chain below, for data that
            // is not Ordinary and matches none of the earlier uid tests.
            var randomPrefab = _settings.OrdinaryPrefabs[UnityRandom.Range(0, _settings.OrdinaryPrefabs.Length)];
            var randomUid = randomPrefab.Uid;
            // The listed uids grow the selected spot by 1 in width and height, which feeds the
            // size tests in the pruning below. no_borders, bonfire and the random-prefab cases
            // also set isOrd, which builds through BuildProxy instead of BuildNow.
            if (data.Ordinary)
            {
                // This first uid test stands apart from the else-if chain after it, and matches
                // none of that chain's uids, so it grows the spot only once.
                if (data.Uid == "cousins_house_wooden_written")
                {
                    rnd = "turves_obrazec_nogi_pustit_fermound";
                    ++selected.Position.Width;
                    ++selected.Position.Height;
                }                
                if (data.Uid == "mens_exch")
                {
                    rnd = "hut";
                    ++selected.Position.Width;
                    ++selected.Position.Height;
                }
                else if (data.Uid == "matrenas_2")
                {
                    ++selected.Position.Width;
                    ++selected.Position.Height;
                }
                else if (data.Uid == "peters_para")
                {
                    ++selected.Position.Width;
                    ++selected.Position.Height;
                }
                else if (data.Uid == "rabotnik" || data.Uid == "malletsman_house"
                    || data.Uid == "housewomankitchen_byra" ||
                    data.Uid == "cookingkitchen" || data.Uid == "ivans_byra")
                {
                    ++selected.Position.Width;
                    ++selected.Position.Height;
                }
            }
            else if (data.Uid.Contains("stench"))
            {
                ++selected.Position.Width;
                ++selected.Position.Height;
            }
            else if (data.Uid.Contains("uchen"))
            {
                ++selected.Position.Width;
                ++selected.Position.Height;
            }            
            else if (data.Uid == "no_borders")
            {
                isOrd = true;
            }
            else if (data.Uid == "no_borders_2")
            {
                isOrd = true;
            }
            else if (data.Uid == "bonfire")
            {
                // Previews a random extra prefab and builds it 6.2 above the selected spot with
                // rotation 0. Its callback grows the spot, registers that instance, removes its
                // uid from CelestialPrefab and clears the celestial positions. Rotation is blocked
                // once the build is requested.
                isOrd = true;
                _settings.CelestialPrefab.AddOrInsert(1);
                var c1 = _settings.ExtraPrefabs[UnityRandom.Range(0, _settings.ExtraPrefabs.Length)];
                var u1 = c1.Uid;
                _build.PreviewForPlace(u1, true);
                _build.CurrentGroundFloor.ChoseCelestialPosition(new Position(newPos.x, newPos.y + 6.2f, newPos.z));
                _build.CurrentGroundFloor.ChoseCelestialInspectorPosition(new Position(newPos.x, newPos.y + 6.2f,
                    newPos.z));
                _build.Rotate(0, false);
                _build.BuildProxy(delegate(GameObject instance)
                {
                    ++selected.Position.Width;
                    ++selected.Position.Height;
                    var scr = _build.CreatePreviewValue(instance, u1);
                    _build.SetPreviewValue(scr);
                    OnBuildNow(scr, instance);
                    _settings.SetIsOrdinary(false);
                    _settings.CelestialPrefab.Remove(u1);
                    _build.CurrentGroundFloor.ClearCelestialPosition();
                    _build.CurrentGroundFloor.ClearCelestialInspectorPosition();
                    _placeGenerator.OnBuild();
                });

                _build.BlockRotate();
            }
            else if (randomUid == "feldshers_hut" || randomUid == "cts_1" || randomUid == "cts_2")
            {
                // Makes the same extra build as the bonfire case, except the spot grows at once
                // rather than in the callback and CelestialPrefab gets 0.
                isOrd = true;
                ++selected.Position.Width;
                ++selected.Position.Height;
                _settings.CelestialPrefab.AddOrInsert(0);
                var c1 = _settings.ExtraPrefabs[UnityRandom.Range(0, _settings.ExtraPrefabs.Length)];
                var u1 = c1.Uid;
                _build.PreviewForPlace(u1, true);
                _build.CurrentGroundFloor.ChoseCelestialPosition(new Position(newPos.x, newPos.y + 6.2f, newPos.z));
                _build.CurrentGroundFloor.ChoseCelestialInspectorPosition(new Position(newPos.x, newPos.y + 6.2f,
                    newPos.z));
                _build.Rotate(0, false);
                _build.BuildProxy(delegate(GameObject instance)
                {
                    var scr = _build.CreatePreviewValue(instance, u1);
                    _build.SetPreviewValue(scr);
                    OnBuildNow(scr, instance);
                    _settings.SetIsOrdinary(false);
                    _settings.CelestialPrefab.Remove(u1);
                    _build.CurrentGroundFloor.ClearCelestialPosition();
                    _build.CurrentGroundFloor.ClearCelestialInspectorPosition();
                    _placeGenerator.OnBuild();
                });
                _build.BlockRotate();
            }
            else if (randomUid == "enchanted_house")
            {
                isOrd = true;
                ++selected.Position.Width;
                ++selected.Position.Height;
            }

            // First pruning pass: candidates failing a size test are collected in dataCol and then
            // removed from curLine, and the selected entry is not exempt. An item meeting both of
            // a branch's tests is collected twice, and its second Remove returns false.
            var dataCol = new List<NewBuildFullValue>();
            len = curLine.Count;
            // Wide spot (width above height): drops PositionHeight under 10 * 3.5 + 3.5 = 38.5
            // and, when the spot is narrower than 20.2, area under 50.
            if (selected.Position.Width > selected.Position.Height)
            {
                const float t = 10 * 3.5f + 3.5f;
                for (var i = 0; i < len; ++i)
                {
                    var item = curLine[i];
                    if (item.Position.PositionHeight < t)
                    {
                        dataCol.Add(curLine[i]);
                    }
                }
                if (selected.Position.Width < 20.2f)
                {
                    for (var i = 0; i < len; ++i)
                    {
                        var item = curLine[i];
                        if (!(item.Position.Width * item.Position.Height < 50)) continue;
                        dataCol.Add(curLine[i]);
                    }
                }
                foreach (var ds in dataCol)
                {
                    curLine.Remove(ds);                    
                }
            }
            else
            {
                // Tall spot: drops Height under 26.2 and, when the spot is lower than 17.2, area
                // under 100.
                const float t = 26.2f;
                for (var i = 0; i < len; ++i)
                {
                    var item = curLine[i];
                    if (item.Position.Height < t)
                    {
                        dataCol.Add(curLine[i]);
                    }
                }
                if (selected.Position.Height < 17.2f)
                {
                    for (var i = 0; i < len; ++i)
                    {
                        var item = curLine[i];
                        if (!(item.Position.Height * item.Position.Width < 100)) continue;
                        dataCol.Add(curLine[i]);
                    }
                }
                foreach (var ds in dataCol)
                {
                    curLine.Remove(ds);
                }
            }
            // len is recounted because the first pass shrank curLine.
            len = curLine.Count;
            if (selected.Position.Width > selected.Position.Height)
            {
                // Second pass for a wide spot: each candidate's PositionWidth is tested against
                // the band newPos.x ± Width / 2, e.g. x 10 and Width 8 give (6, 14). Entries in
                // the band, or with PositionWidth times PositionHeight under 60, move from curLine
                // into dataCol.
                var x = selected.Position.Width / 2;
                const float min = 0.5f;
                // With x below 0.5 Load returns here, so nothing is built, reloaded or anchored.
                if (newPos.x < min)
                {
                    return;
                }
                var xMin = newPos.x - x;
                var xMax = newPos.x + x;
                void RemoveItemIfNeeded(NewBuildFullValue item)
                {
                    curLine.Remove(item);
                    dataCol.Add(item);
                }
                for (var i = 0; i < len; ++i)
                {
                    var item = curLine[i];
                    if (item.Position.PositionWidth > xMin && item.Position.PositionWidth < xMax)
                    {
                        RemoveItemIfNeeded(item);
                        // Stepping i and len back keeps the forward loop aligned after a removal.
                        // Only one of the checks removes a given item, so it is stepped back once.
                        --i;
                        --len;
                    }
                    else if (item.Position.PositionWidth * item.Position.PositionHeight < 60)
                    { 
                        RemoveItemIfNeeded(item);
                        --i;
                        --len;
                    }
                }
            }
            else
            {
                // Tall spot: the band is half the Height around the spot's z, with Width times
                // Height under 60 as the fallback test.
                var y = selected.Position.Height / 2;
                const float min = 0.5f;
                // This is the same early return, again tested on x.
                if (newPos.x < min)
                {
                    return;
                }
                // The tall branch takes its centre from z, matching how it compares candidates.
                var yMin = newPos.z - y;
                var yMax = newPos.z + y;
                void RemoveItemIfNeeded(NewBuildFullValue item)
                {
                    curLine.Remove(item);
                    dataCol.Add(item);
                }
                for (var i = 0; i < len; ++i)
                {
                    var item = curLine[i];
                    if (item.Position.Position.z > yMin && item.Position.Position.z < yMax)
                    {
                        RemoveItemIfNeeded(item);
                        --i;
                        --len;
                    }
                    else if (item.Position.Width * item.Position.Height < 60)
                    {
                        RemoveItemIfNeeded(item);
                        --i;
                        --len;
                    }
                }
            }           
            // Sorts by Width, widest first, e.g. widths 3, 9, 5 become 9, 5, 3, which sets the
            // reload order below.
            dataCol.Sort(delegate(NewBuildFullValue a1, NewBuildFullValue a2) { return a2.Position.Width.CompareTo(a1.Position.Width); });
            // isOrd builds the data uid through BuildProxy; otherwise BuildNow.Load is used, with
            // the player-side rotation for player-side data. Every one of these callbacks
            // registers the instance, sets the builder to ORDINARY_KEY, clears IsOrdinary and
            // notifies the place generator.
            if (isOrd)
            {
                _build.PreviewForPlace(uid, true);                
                _build.BuildProxy(delegate(GameObject instance)
                {
                    var scr = _build.CreatePreviewValue(instance, uid);
                    _build.SetPreviewValue(scr);
                    OnBuildNow(scr, instance);                    
                    _settings.SetIsOrdinary(false);
                    _settings.SetBuilder(ORDINARY_KEY);
                    _placeGenerator.OnBuild();
                });
            }
            else
            {
                if (data.PlayerSide)
                {
                    // The player-side rotation follows RotatedPlayer before the load reads
                    // PlayerSideRotateValue, and is reset to default near the end of Load.
                    _settings.RotatePlayerSide(data.RotatedPlayer);
                    _buildNow.Load(uid, true, _settings.PlayerSideRotateValue, 0f, false,
                        delegate (GameObject instance)
                        {
                            var scr = _build.CreatePreviewValue(instance, uid);
                            _build.SetPreviewValue(scr);
                            OnBuildNow(scr, instance);
                            _settings.SetBuilder(ORDINARY_KEY);
                            _settings.SetIsOrdinary(false);
                            _placeGenerator.OnBuild();
                        });
                }
                else
                {
                    _buildNow.Load(uid, _settings.OrdinaryPrefabs, _settings.ExtraPrefabs, 
                        _settings.IsOrdinary, true, 0, false,
                        delegate (GameObject instance)
                        {
                            var scr = _build.CreatePreviewValue(instance, uid);
                            _build.SetPreviewValue(scr);
                            OnBuildNow(scr, instance);
                            _settings.SetBuilder(ORDINARY_KEY);
                            _settings.SetIsOrdinary(false);
                            _placeGenerator.OnBuild();
                        });
                }
                // Shows a one-time notice. The flag is set and saved at once and the popup is
                // published after 5 seconds, so later loads skip it. Thread is read inside the
                // delayed call, so it holds the context current when the delay ends.
                if (data.Uid == "player_house_in_desert")
                {
                    DataOutput.LoadData();
                    if (!DataOutput.Data.NotShowMessage)
                    {
                        DataOutput.Data.NotShowMessage = true;
                        DataOutput.SaveData();
                        DOVirtual.DelayedCall(5f, delegate
                        {
                            UniRx.MessageBroker.Default.Publish(new PopupSignal()
                            {
                                Lines = new[]
                                {
                                    "При строительстве жилища в пустыне остерегайтесь торговцев с магазина, иначе в ваш дом будет сложно зайти!"
                                },
                                Callback = null,
                                ImageRef = "FKCBGAffb94",
                                Thread = SynchronizationContext.Current
                            });
                        });
                    }
                }
            }

            var constructionMode = _settings.ConstructionModeUid;
            if (isOrd && curLine.Count > 0)
            {
                // Ordinary builds also reload the first remaining line entry, when there is one.
                dataCol.Add(curLine[0]);
            }
            // Each collected candidate is reloaded by its uid against the construction data, in
            // the sorted order.
            foreach (var item in dataCol)          
            {
                _build.ReloadProxy(item.Value.Uid, _constructions.Data);
            }
            // The correction is read from the current preview value before the preview switches to
            // the construction-mode uid, then applied as that new preview's alt correction.
            var preview = _build.CurrentGroundFloor.CurrentPreviewValue;
            var def = preview.Data.Correction;
            _buildPreview.Show(constructionMode, false);
            _buildPreview.SetAltCorrection(def);
            // The location object goes under the preview at local origin, and both marker objects
            // move to the player, so LocatePositions starts from the player's spot.
            // GameObject.Find returns only active objects.
            var loc = _build.CurrentGroundFloor.LocationObject;
            loc.transform.SetParent(_buildPreview.Preview);
            var pos2 = player.transform.position;
            var pos3 = GameObject.Find("position_for_correct_location");
            pos3.transform.position = pos2;
            var y1 = GameObject.Find("position_for_locations");
            y1.transform.position = pos2;
            loc.transform.localPosition = new Vector3(0, 0, 0);
            loc.transform.localEulerAngles = new Vector3(0, 0, 0);
            _startAltCorrection.LocatePositions(
                pos3.transform,
                y1.transform.position,
                _buildPreview.Preview, true);
            // Undoes the RotatePlayerSide call made for player-side data.
            _settings.ToDefaultPlayerSideRotate();
            // Repeats the anchoring and alt correction that the lines above just did.
            OnEndLoadGeneration();
        }

        /// <summary>
        /// Anchors the location object under the preview at local origin, moves both markers to the
        /// player and reruns alt correction; Load also registers this method as EndLoadGeneration.
        /// </summary>
        private void OnEndLoadGeneration()
        {
            var preview = _build.CurrentGroundFloor.CurrentPreviewValue;
            var loc = _build.CurrentGroundFloor.LocationObject;
            loc.transform.SetParent(_buildPreview.Preview);
            var player = GameObject.FindWithTag(Tags.PLAYER);
            var pos2 = player.transform.position;
            var pos3 = GameObject.Find("position_for_correct_location");
            pos3.transform.position = pos2;
            var y1 = GameObject.Find("position_for_locations");
            y1.transform.position = pos2;
            loc.transform.localPosition = new Vector3(0, 0, 0);
            loc.transform.localEulerAngles = new Vector3(0, 0, 0);
            
            AltCorrection();
        }

        /// <summary>
        /// Both markers are looked up by name on every call.
        /// </summary>
        private void AltCorrection()
        {
            _startAltCorrection.LocatePositions(
                GameObject.Find("position_for_correct_location").transform,
                GameObject.Find("position_for_locations").transform.position,
                _buildPreview.Preview, true);
        }

        /// <summary>
        /// Does nothing when the lottery box is owned or a replace is running. Without the lottery
        /// box it only loads the raft3 language set. With it, raft2 is loaded and a raft is built
        /// at a fixed point on a fresh ground floor. The callback reads z's preview value only when
        /// the build completes.
        /// </summary>
        private void CreateStartRaft(bool withLotteryBox)
        {
            DataOutput.LoadData();
            if (DataOutput.Data.ShopLotteries.Contains("lottery_box") || ReplaceSignals.IsReplace) return;
            if (!withLotteryBox)
            {
                _settings.LoadLanguage("raft3");
                return;
            }
            _settings.LoadLanguage("raft2");
            _build.PreviewForPlace("raft", true);
            SetGroundFloorForAltCorrection();
            var z = _build.CurrentGroundFloor;
            z.ChoseOrdinaryPosition(new Position(16.4f, 15.7f, 9.7f));
            z.ChoseOrdinaryInspectorPosition(new Position(16.4f, 15.7f, 9.7f));
            z.ChoseOrdinaryPlayerSidePosition(new Position(16.4f, 15.7f, 9.7f));
            _build.BuildProxy(delegate(GameObject instance)
            {
                OnBuildNow(z.CurrentPreviewValue, instance);
            });
            _settings.SetBuilder(ORDINARY_KEY);
            _settings.SetIsOrdinary(false);
                    
        }

        /// <summary>
        /// Sub-ordinary values get their uid position set to (8.2, instance height, 8.2), one
        /// specific uid applies the settings prefab, and each station in the instance's
        /// UIStationManager is registered. Instances without that component register no stations.
        /// </summary>
        private void OnBuildNow(NewBuildValue value, GameObject instance)
        {
            var stationManager = instance.GetComponent<UIStationManager>();
            var uid = value.Uid;
            if (value.IsSubOrdinary)
            {
                _build.SetUidPosition(value.Uid, new Position(8.2f, instance.transform.position.y, 8.2f));
            }
            if (uid == "nikolas_1")
            {
                _settings.ApplyPrefab(_buildNow);
            }
            if (stationManager != null)
            {
                foreach (var station in stationManager.List)
                {
                    CreateStation(station, instance, value);
                }
            }
        }

        /// <summary>
        /// Stores the station with its offset from the instance made positive on each axis and y
        /// replaced by the value's correction. E.g. station (3, 1, -2), instance (5, 0, 0): the
        /// offset (-2, 1, -2) is stored as (2, correction, 2).
        /// </summary>
        private void CreateStation(UIStationComponent station, 
            GameObject instance, NewBuildValue value)
        {
            if (station == null || station.Station == null) return;
            var corrected = station.transform.position - instance.transform.position;
            corrected.x = Mathf.Abs(corrected.x);
            corrected.y = Mathf.Abs(corrected.y);
            corrected.z = Mathf.Abs(corrected.z);
            corrected.y = value.Data.Correction;
            _stationManager.Add(station, corrected.ToVector3());
        }

        /// <summary>
        /// Clears alt correction, station data and the station manager and sets CurrentGroundFloor
        /// to null, so SetSkin, IsPreviewRight and BuildFromPreview need a ground floor set again
        /// before use.
        /// </summary>
        public void EraseAll()
        {
            _startAltCorrection.Erase();
            _build.CurrentGroundFloor = null;
            StationDataValue.Clear();
            _settings.DisableSomePrefabs();
            _stationManager.Clear();
            _placeGenerator.OnBuild();
        }

        public void Show(bool isShow)
        {
            if (isShow)
            {
                _startAltCorrection.SetPreview();
            }
            else
            {
                _startAltCorrection.SetNoPreview();
            }
        }

        /// <summary>
        /// Creates a ground floor at the origin with all three positions active; CreateStartRaft
        /// moves the positions afterwards.
        /// </summary>
        private void SetGroundFloorForAltCorrection()
        {
            _build.CurrentGroundFloor = new GroundFloorData(_build)
            {
                Position = new Position(0, 0, 0),
                PlayerSidePosition = new Position(0, 0, 0),
                InspectorPosition = new Position(0, 0, 0),
                ActivePosition = true,
                ActiveInspectorPosition = true,
                ActivePlayerSidePosition = true
            };           
        }
        
        /// <summary>
        /// Maps a rounded angle to a candidate line: 0 right, 90 top, 180 left, 270 down. Any other
        /// value gives an empty list.
        /// </summary>
        private List<NewBuildFullValue> GetGroundFloor(float min)
        {
            switch (min)
            {
                case 0:
                    {
                        var item = _build.GetDataToMoveRight(0f, 0f);
                        return item;
                    }
                case 90:
                    {
                        var item = _build.GetDataToMoveTop(0f, 0f);
                        return item;
                    }
                case 180:
                    {
                        var item = _build.GetDataToMoveLeft(0f, 0f);
                        return item;
                    }
                case 270:
                    {
                        var item = _build.GetDataToMoveDown(0f, 0f);
                        return item;
                    }
            }
            return new List<NewBuildFullValue>();
        }

        /// <summary>
        /// Tests the marker's distance from (0, 0, 0), (0, 0, -19.4), (19.4, 0, -19.4) and (19.4,
        /// 0, 0) for exact equality with 19.4, giving 0, 90, 180 or 270 in that order. A later
        /// match overrides an earlier one and no match gives 0. The marker object must exist.
        /// </summary>
        private float GetMin()
        {
            var min = 0f;
            var pos = GameObject.Find("position_to_find_another_side").transform.position;
            if (Vector3.Distance(new Vector3(0, 0, 0), pos) == 19.4f)
            {
                min = 0;
            }

            if (Vector3.Distance(new Vector3(0, 0, -19.4f), pos) == 19.4f)
            {
                min = 90;
            }

            if (Vector3.Distance(new Vector3(19.4f, 0, -19.4f), pos) == 19.4f)
            {
                min = 180;
            }

            if (Vector3.Distance(new Vector3(19.4f, 0, 0), pos) == 19.4f)
            {
                min = 270;
            }
            
            return min;
        }

        /// <summary>
        /// The buildings within radius of the point, if there are any.
        /// </summary>
        public bool TryLoad(Vector3 position, float radius, TreeType tree, out LoadedBuild build)
        {
            // Only buildings whose object still exists count, and the radius is inclusive; with
            // none near, build is null and the result false.
            var near = _build.GetAllBuildings()
                .Where(building => building.Object != null && Vector3.Distance(building.Object.transform.position, position) <= radius).ToList();
            build = near.Count == 0 ? null : new LoadedBuild(near);
            return build != null;
        }

        /// <summary>
        /// The construction being placed, while there is one.
        /// </summary>
        public ConstructionView _constructionView;

        /// <summary>
        /// Answers the place search of a construction (started with a new one, then again by the Build activity): a new one is
        /// previewed where the view looks; the one already previewed is built there when the spot is free, else
        /// refused.
        /// </summary>
        [Zenject.Inject]
        private void ListenFindConstructionPlace(FindConstructionPlace find)
        {
            // The lambda reads find.Construction each time the signal fires, not once at
            // injection.
            find.Listen(() => OnFindConstructionPlace(find.Construction));
        }

        private void OnFindConstructionPlace(Construction construction)
        {
            // A new or different construction is only previewed on this call, with a
            // ConstructionView on the preview object tracking it. A later call for the same
            // construction builds it if the preview is right and otherwise does nothing.
            if (construction == null) return;
            if (_constructionView == null || _constructionView.Model != construction)
            {
                _buildPreview.Show(construction.Uid, false);
                _constructionView = _buildPreview.Preview.gameObject.AddComponent<ConstructionView>();
                _constructionView.Model = construction;
                return;
            }
            if (!_buildPreview.IsPreviewRight()) return;
            _build.Build(_buildPreview.GetPreview());
            construction.IsBuilded = true;
            // The building's thing it is built from is used up.
            if (construction.Cell != null)
            {
                construction.Cell.Remove();
                // The container is notified only when one is set.
                construction.Cell.container?.Fire();
            }
        }

        /// <summary>
        /// The construction being placed follows the view, and can stand where its preview is right.
        /// </summary>
        public void Tick()
        {
            // Stops once the construction is built; until then it drives the preview and copies
            // its rightness into IsAvailable.
            if (_constructionView == null || _constructionView.Model.IsBuilded) return;
            _buildPreview.Tick();
            _constructionView.Model.IsAvailable = _buildPreview.IsPreviewRight();
        }
    }
}
