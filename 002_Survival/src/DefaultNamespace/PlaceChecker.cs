/*
 * Keeps a live list of placed locations and answers whether a point falls inside one. Entries are
 * added when the PlaceCreated signal fires and removed by instance id on PlaceDestroyed.
 * Initialize must run to subscribe, and Dispose unsubscribes. Each entry stores the location's
 * local position as its center and its PlaceSize as its size. Containment is a box test that
 * includes the edges. Callers use the test to destroy objects inside an area, or to keep the found
 * location in Info.
 */
using System;
using System.Collections.Generic;
using Data.Location.Places;
using DefaultNamespace.Places.NewPlaces.Data;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
	  public class PlaceChecker : IInitializable, IDisposable
	  {
		    public class LocationValue
		    {
			      public int InstanceId;
			      public string Name;
			      public Vector3 Center;
			      public Vector3 Size;
			      public Transform Transform;
			      public NewLocationsType Type;
		    }

		    private readonly PlaceCreated _placeCreated;
		    private readonly PlaceDestroyed _placeDestroyed;
		    private readonly NewLocationData _locationData;
		    private readonly List<LocationValue> _list = new List<LocationValue>();

		    public List<LocationValue> GetAll()
		    {
			      return _list;
		    }

		    [CanBeNull]
		    public LocationValue GetPointLocation(Vector3 point)
		    {
			      // Where areas overlap, the first one added wins; null when the point is outside
			      // every area.
			      var location = _list.Find(x => IsPointInArea(x.Center, x.Size, point));
			      return location;
		    }

		    public bool IsPointInLocation(Vector3 point)
		    {
			      return _list.Exists(x => IsPointInArea(x.Center, x.Size, point));
		    }
		    
		    private bool IsPointInArea(Vector3 center, Vector3 size, Vector3 point)
		    {
			      // Center (0,0,50) with size (20,10,30) gives x from -10 to 10, y from -5 to 5
			      // and z from 35 to 65, and a point at z 65 still counts.
			      var minVector = center - size / 2;
			      var maxVector = center + size / 2;
			      return minVector.x <= point.x && maxVector.x >= point.x && minVector.y <= point.y && maxVector.y >= point.y && minVector.z <= point.z && maxVector.z >= point.z;
		    }

		    private void OnPlaceCreated(GameObject location)
		    {
			      // The location needs a PlaceSize component. Its type is looked up in the
			      // location data by its name.
			      _list.Add(new LocationValue
			                {
				                  InstanceId = location.GetInstanceID(), Transform = location.transform, Name = location.name, Center = location.transform.localPosition, Size = location.GetComponent<PlaceSize>().Size,
				                  Type = _locationData.GetTypeLocation(location.name)
			                });
		    }

		    private void OnPlaceDestroyed(int instanceId)
		    {
			      var location = _list.Find(x => x.InstanceId == instanceId);
			      // An unknown or already removed id does nothing.
			      if (location == null) return;
			      _list.Remove(location);
		    }

		    public void Initialize()
		    {
			      _placeCreated.AddListener(OnPlaceCreated);
			      _placeDestroyed.AddListener(OnPlaceDestroyed);
		    }

		    public void Dispose()
		    {
			      _placeCreated.RemoveListener(OnPlaceCreated);
			      _placeDestroyed.RemoveListener(OnPlaceDestroyed);
		    }

		    /// <summary>
		    /// An object that stands inside an area is destroyed; true when it was.
		    /// </summary>
		    public bool CheckAroundObject(GameObject obj)
		    {
			      if (!IsPointInLocation(obj.transform.position)) return false;
			      UnityEngine.Object.Destroy(obj);
			      return true;
		    }

		    /// <summary>
		    /// The object made for a point inside an area is destroyed.
		    /// </summary>
		    public void CheckPointFraud(Vector3 point, GameObject obj, GameObject view)
		    {
			      if (IsPointInLocation(point)) UnityEngine.Object.Destroy(obj);
		    }

		    /// <summary>
		    /// The location last found by Listen (or set), where a point is.
		    /// </summary>
		    public LocationValue Info { get; set; }

		    /// <summary>
		    /// Info is overwritten on every call, with null when the point is in no area.
		    /// </summary>
		    public bool Listen(Vector3 point) => (Info = GetPointLocation(point)) != null;

		    public void SetInfo(LocationValue info) => Info = info;
	  }
}
