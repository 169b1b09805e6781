/*
 * Places location prefabs along the z axis and tracks them for saving, drop and notification.
 * FirstGeneration clears the save, places prefabs at seven fixed z slots and saves. It then raises
 * PlaceCreated for each place and tells listeners generation ended. Regeneration removes saved
 * places less than 10 units ahead of the current position and adds one place 30 units past the
 * last tracked one. Destroying a place untracks it, deletes it from the saver, clears its drop and
 * saves. Drop is keyed by the place's z as text, so creation and removal must agree on that z.
 */
using System;
using System.Collections.Generic;
using DataWorkers.Saver;

namespace DefaultNamespace
{
	  using global::Data.Location;
	  using global::Data.Location.Places;
	  using UnityEngine;

	  public class PlaceGenerator : Places.IPlaceGenerator
	  {
		    private readonly PlaceManager _placeManager;
		    private readonly PlaceSaver _saver;
		    private readonly IDropGenerator _dropGeneratorForPlaces;
		    private readonly PlaceCreated _placeCreated;
		    private readonly LocationSettings _settings;
		    private readonly Zenject.DiContainer _container;

		    private Transform _view;
		    private readonly List<GameObject> _objects = new List<GameObject>();
		    private Action _onEndLoadGeneration;

		    public void FirstGeneration()
		    {
			      _saver.Clear();
			      GenerateFirst();
			      Save();
			      // Signals fire only after saving, one per tracked object.
			      _objects.ForEach(_placeCreated.Invoke);
			      EndGenerationInvoke();
		    }

		    private void GenerateFirst()
		    {
			      // Fixed z slots; a slot for which PlaceManager returns no prefab is skipped.
			      Generate(15);
			      Generate(40);
			      Generate(70);
			      Generate(100);
			      Generate(130);
			      Generate(160);
			      Generate(190);
		    }

		    private void Generate(int x)
		    {
			      var prefab = GeneratePlace(x);
			      if (prefab == null) return;
			      // The prefab's own local x is kept, y is zeroed and z is the slot, so slot 40
			      // gives (prefab x, 0, 40).
			      var go = Create(prefab.gameObject, new Vector3(prefab.transform.localPosition.x, 0,x));
			      GenerateDropOnPlace(go, x);
			      _objects.Add(go);
		    }

		    private GameObject GeneratePlace(int x)
		    {
			      var place  = _placeManager.GetPrefab(x);
			      return place == null ? null : place.gameObject;
		    }

		    private void GenerateFromLoad()
		    {
		    }

		    private GameObject Create(GameObject prefab, Vector3 position)
		    {
			      // The view is created once and cached here, because GetView itself does not
			      // store it.
			      if (_view == null) _view = GetView();
			      var resultGO = UnityEngine.Object.Instantiate(prefab, position, prefab.transform.rotation, _view);
			      // Instantiate with a parent takes a world position, so the position is set again
			      // relative to the view.
			      resultGO.transform.localPosition = position;
			      // The clone takes the prefab's plain name, which PlaceChecker uses to look up
			      // the location type.
			      resultGO.name = prefab.name;
			      return resultGO;
		    }

		    private Transform GetView()
		    {
			      if (_view != null) return _view;
			      var view = new GameObject(_settings.LocationViewName);
			      return view.transform;
		    }

		    public void Save()
		    {
			      _saver.Save();
		    }

		    public void ListenOnEndLoadGeneration(Action onEnd)
		    {
			      _onEndLoadGeneration += onEnd;
		    }

		    public void UnListen(Action oneEnd)
		    {
			      _onEndLoadGeneration -= oneEnd;
		    }

		    public void DestroyAll()
		    {
			      // A copy is passed because Destroy removes entries from _objects while it loops.
			      Destroy(new List<GameObject>(_objects));
		    }

		    public void EndGenerationInvoke()
		    {
			      // IsEnd stays true once set; nothing here resets it.
			      IsEnd = true;
			      _onEndLoadGeneration?.Invoke();
		    }

		    public bool IsEnd { get; private set; }

		    /// <summary>
		    /// The places are kept as they stand once the player builds.
		    /// </summary>
		    public void OnBuild()
		    {
			      Save();
		    }

		    /// <summary>
		    /// The building turned: the places are made again around it.
		    /// </summary>
		    public void Reset()
		    {
			      DestroyAll();
			      FirstGeneration();
		    }

		    /// <summary>
		    /// The places up to 10 units past the current tile go, and one more area is placed about 30
		    /// units beyond the last one.
		    /// </summary>
		    public void Regeneration(int currentTile)
		    {
			      // Tile index times cell size gives the z: tile 4 with cell size 10 is z 40.
			      DestroyUnnecessary(currentTile * _settings.CELL_SIZE);
			      var count = _objects.Count;
			      // The next slot is 30 past the z of the last place in the list, or past the
			      // current position when none remain: a last place at 190 gives 220.
			      var last = count == 0 ? currentTile * _settings.CELL_SIZE : (int) _objects[count - 1].transform.localPosition.z;
			      Generate(last + 30);
			      Save();
			      // count marks where this call's new places start, so only they fire
			      // PlaceCreated.
			      for (var i = count; i < _objects.Count; i++)
				        _placeCreated.Invoke(_objects[i]);
		    }

		    private void DestroyUnnecessary(float pos)
		    {
			      var forDestroy = new List<GameObject>();
			      foreach (var o in _saver.Map())
			      {
				        // Every saved object less than 10 units ahead of pos is removed, including
				        // all objects behind it.
				        if (o.transform.position.z - pos < 10)
					          forDestroy.Add(o);
			      }

			      Destroy(forDestroy);
		    }

		    private void Destroy(List<GameObject> forDestroy, bool withSave = true)
		    {
			      foreach (var o in forDestroy)
			      {
				        _objects.Remove(o);
				        _saver.Delete(o);
				        DestroyDropOnPlace(o);
				        UnityEngine.Object.Destroy(o);
			      }

			      if (withSave)
				        _saver.Save();
		    }

		    private void GenerateDropOnPlace(GameObject go, int unique)
		    {
			      // The same slot key goes to both generators, and DestroyDropOnPlace rebuilds it
			      // from z.
			      _dropGeneratorForPlaces.Generate(go, GetUnique(unique));
			      // A location with houses gives them their drop through its own generator.
			      var locationDrop = go.GetComponent<LocationDrop.LocationDropGenerator>();
			      if (locationDrop == null) return;
			      _container.Inject(locationDrop);
			      locationDrop.Generate(go, GetUnique(unique));
		    }

		    private void DestroyDropOnPlace(GameObject go)
		    {
			      // The key is rebuilt from the local z, which Create set equal to the slot.
			      _dropGeneratorForPlaces.Destroy(go, GetUnique((int) go.transform.localPosition.z));
		    }

		    private string GetUnique(int unique)
		    {
				return unique.ToString();
		    }
	  }
}
