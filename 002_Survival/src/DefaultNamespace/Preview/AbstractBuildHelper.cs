/*
 * Base for preview placement helpers, which supply ToGrid and CheckPlace and build on shared
 * probes. Some probes ask the physics scene with OverlapBox, on layers from NewBuildSettings or on
 * named layers. Others query the NewBuildData collision lookup and filter by construction type,
 * and the rest read the PreviewTrigger passed to Init. Init must run before any trigger-based
 * member and before the transform, gameObject, scale, size and id properties, which all read
 * _trigger.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
  public abstract class AbstractBuildHelper : INewBuildHelper
  {
    public abstract Vector3 ToGrid(Vector3 hit, NewConstructionsValue construction);
    public abstract bool CheckPlace(Vector3 position, Vector3 size);

    protected readonly NewBuildSettings _settings;
    protected readonly NewBuildData _data;

    /// <summary>
    /// Unit offsets that subclasses scale by the grid step to probe around a piece.
    /// </summary>
    protected readonly Vector3[] _near;
    protected readonly Vector3[] _extendedNear;
    
    protected PreviewTrigger _trigger;

    public virtual void Init(PreviewTrigger trigger)
    {
      _trigger = trigger;
    }

    protected bool IsCollideWithLayer(Vector3 position, Vector3 size, string layer)
    {
      // Passes half the size as half-extents, so the box matches the given size. The mask is built
      // from the layer name on each call.
      return Physics.OverlapBox(position, size / 2, Quaternion.identity, LayerMask.GetMask(layer)).Length > 0;
    }

    protected List<Vector3> FillPoints(GameObject[] from)
    {
      // Looks each object up in NewCache.AllNewBuilds and keeps the x and z of its position, with
      // y fixed at 20, the same lift IsCollideWithLayer2 adds.
      return from.Select((x) => new Vector3(NewCache.AllNewBuilds[x].VectorPosition.x,
        20,
        NewCache.AllNewBuilds[x].VectorPosition.z)).ToList();
    }

    protected bool IsCollideWithLayer2(Vector3 position, Vector3 size, string layer)
    {
      return Physics.OverlapBox(position + new Vector3(0, 20, 0), size / 2, Quaternion.identity,
        LayerMask.GetMask(layer)).Length > 0;
    }

    protected bool IsCollide(Vector3 position, Vector3 size)
    {
      // Half-extents of size/6 make a box a third of the size, so size 3 probes a 1-unit box
      // around the centre.
      var boxes = Physics.OverlapBox(position, size / 6f, Quaternion.identity, _settings.ExpectLayers);

      if (boxes.Length > 0)
      {
        UnityEngine.Debug.Log($"collide with> {boxes.Length} target who like to collide> "
                              + this.GetType().ToString() + " " + position);
        return true;
      }
      return false;
    }

    protected bool IsCollideByTrigger(string layer)
    {
      // Reads the trigger's state for the layer, so Init must have set _trigger first.
      return _trigger.TriggerState(layer);
    }

    protected bool IsCollideByTrigger()
    {
      return _trigger.TriggerState();
    }

    protected void AddExpectLayersInTrigger(params string[] layers)
    {
      foreach (string l in layers)
      {
        _trigger.AddExpectLayers(l);
      }
    }

    protected void AddExpectTagsInTrigger(params string[] tags)
    {
      foreach (string l in tags)
      {
        _trigger.AddExpectTags(l);
      }
    }

    protected bool IsCollideByTriggerExceptLayer(string layer)
    {
      return _trigger.TriggerStateExcept(layer);
    }

    protected bool IsCollideByTriggerExceptLayers(params string[] layers)
    {
      return _trigger.TriggerStateExcept(layers);
    }

    protected bool IsDataCollide(Vector3 mySize, Vector3 pos, NewConstructionTypes type)
    {
      return IsDataCollideWithResult(mySize, pos, out var _, type);
    }

    protected bool IsDataCollide(Vector3 mySize, Vector3 pos, params NewConstructionTypes[] types)
    {
      return IsDataCollideWithResult(mySize, pos, out var _, types);
    }

    protected bool IsDataCollideWithLadder(Vector3 mySize, Vector3 pos)
    {
      // Counts a hit of any construction type.
      var collide = _data.Collide(pos, mySize);

      return collide.Count > 0;
    }

    protected bool IsDataCollideWithResult(Vector3 mySize, Vector3 pos, out List<NewBuildValue> collide,
      params NewConstructionTypes[] types)
    {
      collide = _data.Collide(pos, mySize);

      // Keeps only hits whose type is among types. With no types nothing is kept and the result is
      // false.
      collide = collide.FindAll((x) => { return types.ToList().Exists((y) => (int)y == x.Type); });

      return collide.Count > 0;
    }

    protected bool IsDataCollide(Vector3 mySize, Vector3 pos, NewConstructionTypes type,
      out List<NewBuildValue> collide)
    {
      return IsDataCollideWithResult(mySize, pos, out collide, type);
    }

    /// <summary>
    /// The preview the helper was given: its object, transform and scale, the construction's size
    /// and the preview's id.
    /// </summary>
    protected Transform transform => _trigger.transform;

    protected GameObject gameObject => _trigger.gameObject;

    protected Vector3 scale => transform.localScale;

    protected Vector3 size => _trigger.ConstructionsValue.Size;

    protected int id => _trigger.id;

    /// <summary>
    /// Tolerance of the size comparisons.
    /// </summary>
    protected const float Value = 0.01F;

    protected bool CheckForSize(Vector3 scale) => scale.Equal(size);

    /// <summary>
    /// A floor a grid step below the piece's box blocks it.
    /// </summary>
    protected virtual bool CheckOnLowFloor(Vector3 position, Vector3 size) =>
      Physics.OverlapBox(position + _settings.Grid * Vector3.down, size / 2, Quaternion.identity, _settings.ExpectLayersFloor).Length > 0;

    /// <summary>
    /// A floor a grid step above the piece's box blocks it.
    /// </summary>
    protected virtual bool CheckOnHighFloor(Vector3 position, Vector3 size) =>
      Physics.OverlapBox(position + _settings.Grid * Vector3.up, size / 2, Quaternion.identity, _settings.ExpectLayersFloor).Length > 0;
  }
}
