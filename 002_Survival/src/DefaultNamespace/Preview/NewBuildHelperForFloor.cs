/*
 * Snaps a floor preview to the grid and decides whether it may stand there. CheckPlace accepts a
 * ground-level spot when a wall is beside it or the data holds a foundation in its box. It accepts
 * a spot one level up when a wall, ladder or floor lies in a grid-sized cube one grid step below.
 */
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
  public class NewBuildHelperForFloor : AbstractBuildHelper
  {
    public override Vector3 ToGrid(Vector3 hit, NewConstructionsValue construction)
    {
      var grid = _settings.Grid;

      var pos = GetGridForFloor(hit, grid);

      return pos;
    }

    public override bool CheckPlace(Vector3 position, Vector3 size)
    {
      return CheckOnGroundFloor(position, size) || CheckOnHighFloor(position, size);
    }

    private bool IsNotFoundationAbove(Vector3 pos)
    {
      var box = Physics.OverlapBox(pos + Vector3.up, Vector3.one * _settings.Grid / 2, Quaternion.identity,
        _settings.ExpectLayersFoundation);

      UnityEngine.Debug.Log($"is relation foundations above? {box.Length}");

      return box.Length > 0;
    }

    private bool IsWallNear(Vector3 position, Vector3 size)
    {
      for (var i = 0; i < _near.Length; i++)
      {
        // Scales each _near offset by the grid and lifts it half a grid step, so the probe sits
        // half a grid above the floor's level at each neighbour.
        if (Physics.OverlapBox(position + Vector3.up * _settings.Grid / 2 + _settings.Grid * _near[i], size / 2, Quaternion.identity,
          _settings.ExpectLayersWall).Length > 0)
          return true;
      }

      return false;
    }

    private bool IsLadderNear(Vector3 position, Vector3 size)
    {
      for (var i = 0; i < _near.Length; i++)
      {
        if (Physics.OverlapBox(position + _settings.Grid * _near[i], size / 2, Quaternion.identity,
          _settings.ExpectLayersLadder).Length > 0)
          return true;
      }

      return false;
    }

    protected virtual bool CheckOnGroundFloor(Vector3 position, Vector3 size)
    {
      if (IsWallNear(position, size))
      {
        return true;
      }

      // Passes half the size to the data lookup, and only a Foundation among the hits counts.
      var list = _data.Collide(position, size / 2);

      if (list.Exists((x) => x.Type == (int)NewConstructionTypes.Foundation)) return true;

      return false;
    }

    protected override bool CheckOnHighFloor(Vector3 position, Vector3 size)
    {
      // Overrides the base version. The three probes use a grid-sized cube rather than the piece's
      // size and run in wall, ladder, floor order, stopping at the first hit.
      Collider[] cWall = Physics.OverlapBox(position + _settings.Grid * Vector3.down, Vector3.one * _settings.Grid / 2,
        Quaternion.identity, _settings.ExpectLayersWall);

      if (cWall.Length > 0)
        return true;

      Collider[] cLadder = Physics.OverlapBox(position + _settings.Grid * Vector3.down, Vector3.one * _settings.Grid / 2,
        Quaternion.identity, _settings.ExpectLayersLadder);

      if (cLadder.Length > 0)
        return true;

      Collider[] cFloor = Physics.OverlapBox(position + _settings.Grid * Vector3.down, Vector3.one * _settings.Grid / 2,
        Quaternion.identity, _settings.ExpectLayersFloor);

      if (cFloor.Length > 0)
        return true;

      return false;
    }

    #region HelpMethods

    private Vector3 GetGridForFloor(Vector3 hit, float grid)
    {
      var sum = new Vector3(grid, 0, grid);

      var local = hit;
      // The offset is (grid-1)/2 in x and z. With grid 3 and hit x 4.2, it is 1, and
      // floor((5.2)/3) = 1, giving 3. The y offset is 0, so y maps to floor(y/grid)*grid.
      var x = (sum - new Vector3(1f, 0f, 1f)) * 0.5f;
      var v3 = Vector3Int.FloorToInt(Vector3.Scale(local + x, new Vector3(1f / grid, 1f / grid, 1f / grid)));
      // Converts cell indices back to world units, so every result is a multiple of grid.
      return (Vector3) v3 * grid;
    }

    #endregion
  }
}
