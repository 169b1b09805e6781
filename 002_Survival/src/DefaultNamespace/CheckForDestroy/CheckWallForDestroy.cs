/*
 * Decides whether a wall may be destroyed. IsCan allows it when a tracked piece sits a grid step
 * below, when no decor that contains its pivot reaches its top, or when CheckHead finds something
 * above it. These run in that order and stop at the first yes. CheckHead probes a box twice the
 * wall's width one grid step up, then at roof, ceiling and stair heights through local functions
 * that share its value, box size and building. Stairs above or at half height refuse, and
 * otherwise SceneController.instance.CheckStairsElevation decides.
 */
using System.Linq;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.CheckForDestroy
{
  public class CheckWallForDestroy : ICheckForDestroy
  {
    private readonly NewBuildSettings _settings;
    private readonly NewBuildData _newBuildData;
    private readonly Vector3 _checkSize;

    public bool IsCan(NewBuildValue value, NewConstructionsValue construction, GameObject building)
    {
      var position = value.Position;
      var size = value.Scale;

      var keys = _newBuildData.Keys();
      var key = keys.Find((x) => x == value);
      // The index is only written to the log.
      var index = keys.IndexOf(key);

      UnityEngine.Debug.Log($"check foundation wall no {index}");

      if (CheckFoundation(position)) return true;

      if (CheckDecor(building)) return true;

      if (CheckHead(value, building)) return true;

      return false;
    }

    private bool CheckFoundation(Vector3 position)
    {
      // Half-extents of _checkSize/2 make the probe exactly _checkSize, centred one grid step
      // below the wall's position. Any collider that maps to a data entry counts as support.
      Collider[] otherCollider = Physics.OverlapBox(position + _settings.Grid * Vector3.down,
        _checkSize / 2, Quaternion.identity, _settings.ExpectLayers);

      foreach (Collider o in otherCollider)
      {
        var nb = _newBuildData.GetValueByGameObject(o.gameObject);
        if (nb != null)
        {
          UnityEngine.Debug.Log($"check found foundation by collider {nb.GameObject.name}");
          return true;
        }
      }

      UnityEngine.Debug.Log($"found foundation? {otherCollider.Length}");

      return false;
    }

    private bool CheckDecor(GameObject building)
    {
      var renderers = building.GetComponentsInChildren<Renderer>();
      // Max throws on an empty sequence, so the building needs at least one renderer in its
      // hierarchy.
      var sizeTopWall = renderers.Max((x) => x.bounds.max.y);

      // The renderer bounds are in world space, so the world top height is used as the point's height.
      Vector3 posTopWall = new Vector3(building.transform.position.x, sizeTopWall, building.transform.position.z);

      var list = NewCache.AllNewBuilds.Values.ToList();
      // Treats each decor's Position as its lowest corner and Position plus Scale as its highest,
      // and keeps only decor whose box contains the building's pivot on all three axes.
      var listForDecor = list.FindAll((x) =>
      {
        if (x.Type != (int)NewConstructionTypes.Decor) return false;
        var pos = x.Position;
        return pos.x <= building.transform.position.x &&
               building.transform.position.x <= pos.x + x.Scale.x &&
               pos.y <= building.transform.position.y && building.transform.position.y <= pos.y + x.Scale.y &&
               pos.z <= building.transform.position.z && building.transform.position.z <= pos.z + x.Scale.z;
      });

      foreach (var deco in listForDecor)
      {
        var kdd = deco.GameObject.GetComponentsInChildren<Renderer>();

        // A decor with no renderers uses its Scale.y as its top.
        float topSize = kdd.Length == 0 ? deco.Scale.y : kdd.Max((x) => x.bounds.max.y);

        UnityEngine.Debug.Log($"top size> {topSize} is pos in top> {posTopWall.y <= topSize}" +
                              $" {deco.GameObject.name}");

        if (posTopWall.y <= topSize)
        {
          return false;
        }
      }

      // Reached when no containing decor rises to the wall's top, including when there is none.
      return true;
    }

    private bool CheckHead(NewBuildValue value, GameObject building)
    {
      // Doubles x and z but keeps y, so a wall scaled (1,3,0.2) gives half-extents (1,1.5,0.2).
      var sizeBuilding = new Vector3(value.Scale.x * 2f, value.Scale.y, value.Scale.z * 2f);

      var colliders = Physics.OverlapBox(value.Position + _settings.Grid * Vector3.up, sizeBuilding / 2f,
        Quaternion.identity, _settings.ExpectLayersCollide);
      // Anything on the collide layers right above the wall lets it go before the roof, ceiling
      // and stairs probes run.
      if (colliders.Length > 0) return true;

      if (CheckTopRoof()) return true;

      if (CheckTopFloor()) return true;

      if (CheckTopStairs()) return true;

      bool CheckTopStairs()
      {
        // This probe sits at the same height and shift as CheckTopRoof, which does not count
        // staircases there, so a staircase found here is refused.
        Collider[] collidersAboveStairs = Physics.OverlapBox(value.Position + _settings.Grid * _checkSize.y * Vector3.up + _settings.Grid * _settings.PosShift,
          sizeBuilding / 2f,
          Quaternion.identity, _settings.ExpectLayersCollide);

        var buildingsAbove = _newBuildData.ToBuildingValue(collidersAboveStairs);

        bool above = buildingsAbove.Exists((x) => x.Type == (int)NewConstructionTypes.Stairs);

        UnityEngine.Debug.Log($"building has stairs above> {above} " + SceneController.instance.CheckStairsElevation());

        if (above) return false;

        // Probes at half height. With grid 3 and _checkSize.y 3, the first stairs probe sits 9 up
        // plus the shift, and this one sits 4.5 up with no shift.
        var collidersAtHalfHeight = Physics.OverlapBox(value.Position + _settings.Grid * _checkSize.y / 2f * Vector3.up,
          sizeBuilding / 2f,
          Quaternion.identity, _settings.ExpectLayersCollide);

        var buildings = _newBuildData.ToBuildingValue(collidersAtHalfHeight);

        bool stairs = buildings.Exists((x) => x.Type == (int)NewConstructionTypes.Stairs);

        UnityEngine.Debug.Log($"building has stairs> {stairs} " + SceneController.instance.CheckStairsElevation());

        if (stairs) return false;

        return SceneController.instance.CheckStairsElevation();
      }

      bool CheckTopRoof()
      {
        Collider[] roofColliders = Physics.OverlapBox(value.Position + _settings.Grid * _checkSize.y * Vector3.up + _settings.Grid * _settings.PosShift,
          sizeBuilding / 2f,
          Quaternion.identity, _settings.ExpectLayersCollide);

        // Counts as a roof when anything is hit at that height, unless one of the hits is a
        // staircase.
        return roofColliders.Length > 0 &&
               !_newBuildData.ToBuildingValue(roofColliders).Exists((x) => x.Type == (int)NewConstructionTypes.Stairs);
      }

      //Если есть Потолок
      bool CheckTopFloor()
      {
        Collider[] collidersAbove = Physics.OverlapBox(
          value.Position + _settings.Grid * _checkSize.y * Vector3.up +
          _settings.Grid * _settings.PosShift / 2f, sizeBuilding / 2f, Quaternion.identity, _settings.ExpectLayersCollide);

        // The loop only logs the point found for each hit, and the result depends on the hit count
        // alone.
        foreach (Collider colliderAbove in collidersAbove)
        {
          var head = GetHead(colliderAbove.gameObject);
          if (head != null)
          {
            UnityEngine.Debug.Log(
              $"collide H with floor {colliderAbove.name} H> {head.transform.position} F> {building.transform.position}");
          }
        }

        return collidersAbove.Length > 0;
      }

      return false;
    }

    private Transform GetHead(GameObject obj)
    {
      // Looks for the point on the object itself, then as a child named Point under the
      // NewElementData's view, then on the direct parent. Returns null when none is found.
      if (obj.TryGetComponent(out ObjectPointOnConstruction ned))
      {
        return ned.transform;
      }
      else if (obj.TryGetComponent(out NewElementData neb))
      {
        return neb.BuildingView.transform.Find("Point");
      }
      else if (obj.transform.parent != null && obj.transform.parent.TryGetComponent(out ObjectPointOnConstruction parentPoint))
      {
        return parentPoint.transform;
      }

      return null;
    }
  }
}
