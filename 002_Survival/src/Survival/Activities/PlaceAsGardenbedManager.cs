/*
 * Turns each created location into a garden bed: the listener registered by the injected Listen
 * runs CreateGardenbedFromLocation for each location, and Dispose removes it. Children of the
 * location, inactive ones included, are chosen when their markers match an entry of the garden bed
 * data. A drop is first placed for each chosen object, copying its storage and its animal or
 * growable data. Then one garden bed drop is made around all of them and saved binary through the
 * scene changer, after which saved markers are spawned and the created places are checked again.
 */
using System;
using System.Collections.Generic;
using Data.Location.Places;
using DefaultNamespace;
using Gardenbed;
using Gardenbed.Components;
using Markers.Objects;
using Markers.WinkSystem;
using UnityEngine;

namespace Survival.Activities 
{
    public class PlaceAsGardenbedManager : IDisposable
    {
        private readonly GardenbedDrop _gardenbedDrop;
        private readonly GardenbedObjectsData _data;
        private readonly PlaceCreated _placeCreated;
        private readonly SceneMarkerSystem _sceneMarkerSystem;
        private readonly global::Gardenbed.GardenbedMarkerActions.GardenBedMarkerAction _markerActions;

        private void CreateGardenbedFromLocation(GameObject location)
        {
            var rightObjects = FindRightObjects(location);
            // A location with no matching object gets neither markers nor a garden bed.
            if (rightObjects.Count == 0)
                return;
            // Markers come first, and CreateMarkers also activates any inactive object before the
            // bed is saved with that same list.
            CreateMarkers(rightObjects);
            CreateGardenbedFromObjects(rightObjects, location.name);
        }

        private List<GameObject> FindRightObjects(GameObject location)
        {
            var list = new List<GameObject>();
            // The true argument includes inactive children, which CreateMarkers later switches on.
            foreach (var t in location.GetComponentsInChildren<ObjectMarker>(true))
            {
                if (t == null) continue;
                if (IsRightObject(new MarkerIconName(t, _data.GroupList, _data.GardenbedObjects)))
                    list.Add(t.gameObject);
            }

            return list;
        }

        private void CreateMarkers(List<GameObject> objects)
        { 
            foreach (var go in objects)
            {
                Vector3 position;
                // An object whose icon matches no drop category keeps its own position.
                if (!_data.TryMatchIconName(go.GetComponent<ObjectMarker>(), out var dropCategory))
                {
                    position = go.transform.position;
                }
                else
                {
                    // The marker component sits on go, so x and z are go's own, and only y is
                    // replaced by the category's NewTransformY.
                    position = go.GetComponent<ObjectMarker>().transform.position;
                    position.y = _data.GardenbedObjects.Find(item => item.Category == dropCategory)
                                      .NewTransformY;
                }

                if (!go.activeInHierarchy)
                    go.SetActive(true);
                CreateMarker(go, position);
            }
        }

        private void CreateGardenbedFromObjects(List<GameObject> rightObjects, string location)
        {
            var markerParent = _markerActions.transform;
            var movableMarker = markerParent.gameObject;

            // The drop is made at the marker parent's position and then moved to the position of
            // the rectangle that CalculatePlaceCoordinateByCenterRect computes from the chosen
            // objects.
            var prefab = _gardenbedDrop.CreateNewGardenBedDrop(markerParent.transform.position.RoundOne(), location);
            var rect = CalculatePlaceCoordinateByCenterRect.GetRect(rightObjects);


            // The bed takes the moving marker's name with a " (mod)" suffix and becomes that
            // marker's sibling with rotation reset. This name is both the Location in the info and
            // the key given to ChangeData.
            prefab.name = $"{movableMarker.name} (mod)";
            prefab.transform.parent = movableMarker.transform.parent;
            prefab.transform.position = rect.position;
            prefab.transform.rotation = Quaternion.Euler(0, 0, 0);


            GardenbedDatabaseInfo info = new GardenbedDatabaseInfo()
            {
                Location = prefab.name,
                PlacedObjects = rightObjects,
                Size = rect.size,
                Type = GardenbedType.Generated
            };
            // The change is stored before SpawnFromSaved and Check run.
            SceneChanger.SceneChanger.Instance.ChangeData(prefab.name, new GardenbedChangeData()
            {
                Entity = info,
                MarkerNames = rightObjects
            }, SceneChanger.SceneChanger.SerializationType.Binary);
            _sceneMarkerSystem.SpawnFromSaved();
            _placeCreated.Check();
        }

        private void CreateMarker(GameObject go, Vector3 position)
        {
            _data.TryMatchIconName(go.GetComponent<ObjectMarker>(), out var dropCategory);

            // The matched entry's ID picks the drop: above 1000 gives a deed-to-plant drop and
            // below 1000 an animal drop. An ID of exactly 1000, or no entry for the category,
            // gives null and no marker; for example, 1200 gives a deed drop and 40 an animal drop.
            GameObject prefab = _data.GardenbedObjects.Find(item => item.Category == dropCategory)?.ID switch
            {
                var v when v > 1000 => _gardenbedDrop.CreateDeedToPlantGardenbedDrop(position),
                var v when v < 1000 => _gardenbedDrop.CreateAnimalGardenbedDrop(position),
                _ => null
            };
            if (prefab == null)
                return;

            // The drop and its selected object both take the name built from the source object.
            prefab.name = GardenbedUtils.PrefabNameForObjectId(go);
            var movableDrop = prefab.GetComponent<GardenbedMovableDrop>();
            movableDrop.enabled = false;
            var selected = movableDrop.SelectedGameObject;
            selected.name = GardenbedUtils.PrefabNameForObjectId(go);
            var itemStorage = selected.GetComponent<ItemStorage>();
            // Storage settings are copied from the source object, and its item model is set only
            // when the source has one.
            itemStorage.isPlayerItem = go.GetComponent<ItemStorage>().isPlayerItem;
            if (go.GetComponent<ItemStorage>().Item.MulModel != null)
                itemStorage.SetItem(go.GetComponent<ItemStorage>().Item.MulModel);
            itemStorage.Increment = go.GetComponent<ItemStorage>().Increment;
            itemStorage.Elephant = go.GetComponent<ItemStorage>().Elephant;
            var animalData = selected.GetComponent<AnimalEntityData>();
            var animalDb = go.GetComponent<AnimalEntityData>();


            // Animal data is copied only when both objects carry it; otherwise growable data is
            // tried, so an object with both gets only the animal copy.
            if (animalData != null && animalDb != null)
            {
                // The model, mul types, secondary and tertiary models and type are copied only
                // when the source sets them (non-null, non-empty or non-zero). Otherwise the drop
                // keeps its own values, while the fields that follow are always copied.
                if (animalDb.Model != null)
                    animalData.Model = animalDb.Model;
                if (animalDb.ModelMulTypes.Length != 0)
                    animalData.ModelMulTypes = animalDb.ModelMulTypes;
                if (animalDb.SecondaryModel != null)
                    animalData.SecondaryModel = animalDb.SecondaryModel;
                if (animalDb.TertiaryModel != null)
                    animalData.TertiaryModel = animalDb.TertiaryModel;
                if (animalDb.AnimalType != 0)
                    animalData.AnimalType = animalDb.AnimalType;

                animalData.AnimalAction = animalDb.AnimalAction;
                animalData.RandomColorRange = animalDb.RandomColorRange;
                animalData.RandomScaleRange = animalDb.RandomScaleRange;
                animalData.RandomColor = animalDb.RandomColor;
                animalData.RandomScale = animalDb.RandomScale;
                animalData.RandomSize = animalDb.RandomSize;
                animalData.RewardRange = animalDb.RewardRange;
                animalData.Reward = animalDb.Reward;
                animalData.RequireItem = animalDb.RequireItem;
                animalData.Speed = animalDb.Speed;
                animalData.SpawnCooldown = animalDb.SpawnCooldown;
                animalData.HarvestCooldown = animalDb.HarvestCooldown;
                animalData.AssistanceRange = animalDb.AssistanceRange;
                animalData.FleeingHoldTime = animalDb.FleeingHoldTime;
                animalData.AnimalEntityGroup = animalDb.AnimalEntityGroup;
                // The component is enabled only after every field is set.
                animalData.enabled = true;
            }
            else 
            {
                var growableEntityData = selected.GetComponent<GrowableEntityData>();
                var growableEntityDataDb = go.GetComponent<GrowableEntityData>();
                if (growableEntityData != null && growableEntityDataDb != null)
                {
                    if (growableEntityDataDb.Model != null)
                    {
                        growableEntityData.Model = growableEntityDataDb.Model;
                        // A custom sprite on the source's ScaledSprite overrides the model just
                        // copied.
                        if (go.GetComponent<ScaledSprite>()?.IsCustomSprite == true)
                            growableEntityData.Model = go.GetComponent<ScaledSprite>().CustomSprite;
                        // The interactable's current model is taken from the drop storage's item.
                        selected.GetComponent<GrowableInteractable>().CurrentModel = itemStorage.Item.MulModel;
                    }
                
                    // Seeds are copied only when the source has them, and the remaining fields
                    // always are.
                    if (growableEntityDataDb.Seeds != null)
                        growableEntityData.Seeds = growableEntityDataDb.Seeds;
                    
                    growableEntityData.RandomColorRange = growableEntityDataDb.RandomColorRange;
                    growableEntityData.RandomScaleRange = growableEntityDataDb.RandomScaleRange;
                    growableEntityData.RequiredLoot = growableEntityDataDb.RequiredLoot;
                    growableEntityData.UnlimitedHarvest = growableEntityDataDb.UnlimitedHarvest;
                    growableEntityData.Harvested = growableEntityDataDb.Harvested;
                    growableEntityData.CanHarvest = growableEntityDataDb.CanHarvest;
                    growableEntityData.CountToStage = growableEntityDataDb.CountToStage;
                    growableEntityData.RequiredSeed = growableEntityDataDb.RequiredSeed;
                    growableEntityData.FixHarvestStage = growableEntityDataDb.FixHarvestStage;
                    growableEntityData.AuraRadius = growableEntityDataDb.AuraRadius;
                    growableEntityData.Gardenbed = growableEntityDataDb.Gardenbed;
                    growableEntityData.MaskLayer = growableEntityDataDb.MaskLayer;
                    growableEntityData.MinRainLVL = growableEntityDataDb.MinRainLVL;
                    growableEntityData.DownYLevel = growableEntityDataDb.DownYLevel;
                    growableEntityData.VariantID = growableEntityDataDb.VariantID;
                    growableEntityData.SizeMulti = growableEntityDataDb.SizeMulti;
                    growableEntityData.AnimateHarvest = growableEntityDataDb.AnimateHarvest;
                    growableEntityData.HaveDiffNamesForStages = growableEntityDataDb.HaveDiffNamesForStages;
                    growableEntityData.GrowableEntityGroup = growableEntityDataDb.GrowableEntityGroup;
                    growableEntityData.enabled = true;
                }
            }
        }


        private bool IsRightObject(MarkerIconName marker)
        {
            // The first matching entry wins, and && binds tighter than ||. A named marker matches
            // an entry whose MarkerName contains that name; an unnamed marker matches when both
            // categories are non-null and equal.
            foreach (var i in _data.GardenbedObjects)
            {
                if (marker.MarkerName != null && i.MarkerName.Contains(marker.MarkerName) ||
                    marker.MarkerName == null && marker.Category != null &&
                    i.Category != null && i.Category == marker.Category)
                {
                    return true;
                }
            }

            return false;
        }


        public void Dispose()
        {
            // This removes the handler that Listen added, so created places no longer become
            // garden beds.
            _placeCreated.Unlisten(CreateGardenbedFromLocation);
        }

        /// <summary>
        /// Each location created has its matching objects made into a garden bed.
        /// </summary>
        [Zenject.Inject]
        private void Listen() => _placeCreated.Listen(CreateGardenbedFromLocation);
    }
}
