/*
 * Decides whether a placed piece may be destroyed by checking what still holds it. IsCan lets it
 * go at once in two cases: when the list of its type has at most one entry or no foundation, or
 * when its index among the data keys is at or below the Foundation value. Otherwise it refuses
 * only if the physics probes find no free foundation beside it and FreeObjectsChecker.CanBeDeleted
 * also refuses.
 */
using System.Collections.Generic;
using DefaultNamespace.Data;
using DefaultNamespace.Preview;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.CheckForDestroy
{
  public class CheckSupportFloorForDestroy : ICheckForDestroy
  {
    private readonly NewBuildData _data;
    private readonly NewBuildSettings _settings;
    private readonly FreeObjectsChecker _freeObjectsChecker;
    private readonly Vector3[] _near;
    private readonly Vector3[] _extendedNear;

    public bool IsCan(NewBuildValue value, NewConstructionsValue construction, GameObject building)
    {
      if (IsFoundationMoreThanOne(_data.Type((NewConstructionTypes)construction.Type))) return true; //Если есть несколько фундаментов
        
      var keys = _data.Keys();
      var key = keys.Find(x => x == value);
      var index = keys.IndexOf(key);
      if (index <= (int)NewConstructionTypes.Foundation) return true; //foundation, floor

      Vector3 position = value.Position;

      UnityEngine.Debug.Log($"is can {value.ToPrint()}");

      // Both checks must fail to refuse. A free foundation found by the probes is enough, and the
      // map-based checker decides only when the probes find none.
      if (!CheckOnGroundFloor(position, value.Scale) && !_freeObjectsChecker.CanBeDeleted(value, construction)) return false;

      return true;
    }

    private bool IsFoundationMoreThanOne(List<NewBuildValue> list)
    {
      if (list.Count <= 1) return true;

      foreach (var l in list)
        if (l.Type == (int)NewConstructionTypes.Foundation) return false;

      return true;
    }

    protected virtual bool CheckOnGroundFloor(Vector3 position, Vector3 size)
    {
      // Loops over _near's length but indexes _extendedNear, so _extendedNear must be at least as
      // long. Each probe's half-extents are a third of the size, with y grown by 0.01, so size
      // (3,3,3) gives (1, 1.0033, 1).
      for (var i = 0; i < _near.Length; i++)
      {
        var probeSize = new Vector3(size.x, size.y + 0.01f, size.z);
        Collider[] collideExtended = Physics.OverlapBox(position + _settings.Grid * _extendedNear[i],
          probeSize / 3f, Quaternion.identity, _settings.ExpectLayersGround);

        if (collideExtended.Length == 0) continue;

        UnityEngine.Debug.Log(
          $"is foundation for wall no {collideExtended.Length} position {(position + _settings.Grid * _extendedNear[i])}");

        foreach (Collider c in collideExtended)
        {
          var value = _data.GetValueByGameObject(c.gameObject);
          // Colliders with no data entry are skipped. The first tracked one that is a free
          // foundation settles the answer.
          if (value != null && IsFreeFoundation(value.Position, value)) return true;
        }
      }

      return false;
    }

    //Проверка, что фундамент свободный
    private bool IsFreeFoundation(Vector3 posSupport, NewBuildValue foundation)
    {
      // Probes a grid step from the support at each _near offset with a thin box (a fifth of x and
      // z, a third of y), so it hits only pieces right beside it. Preview triggers and untracked
      // colliders are ignored, and any Foundation, Floor or Roof neighbour makes the foundation
      // free.
      for (var i = 0; i < _near.Length; i++)
      {
        var halfExtents = new Vector3(foundation.Scale.x / 5f, foundation.Scale.y / 3f, foundation.Scale.z / 5f);
        Collider[] collideSide = Physics.OverlapBox(posSupport + _settings.Grid * _near[i],
          halfExtents, Quaternion.identity, _settings.ExpectLayers);


        if (collideSide.Length <= 0) continue;

        foreach (Collider c in collideSide)
        {
          if (c.TryGetComponent(out PreviewTrigger trigger))
          {
            continue;
          }

          var side = _data.GetValueByGameObject(c.gameObject);

          if (side == null)
          {
            continue;
          }

          UnityEngine.Debug.Log(
            $"free found> {foundation.GameObject.name} side> {side.GameObject.name} side type> {((NewConstructionTypes)side.Type).ToString()}");

          if (side.Type == (int)NewConstructionTypes.Foundation || side.Type == (int)NewConstructionTypes.Floor ||
              side.Type == (int)NewConstructionTypes.Roof)
            return true;
        }
      }

      return false;
    }
  }
}
