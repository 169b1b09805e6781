/*
 * Decides from a grid map whether a foundation can be removed while other foundations stay linked
 * to floor. CanBeDeleted stores the piece in fields, then CreateFloorMap sizes a map from the
 * extremes of the building data. It marks with -1 every cell under a floor on the piece's level or
 * under any other foundation. FindPath then looks within three cells for a foundation whose cell
 * is marked. The fields are shared by these steps, so the calls must run in this order and one
 * check at a time.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.CheckForDestroy
{
  public class FreeObjectsChecker
  {
    private readonly NewBuildData _data;
    private NewBuildSettings _buildSettings;

    private sbyte[,] _map;
    private sbyte _row, _col, _minX, _minZ;
    private NewBuildValue _value;
    private NewConstructionsValue _construction;

    public bool CanBeDeleted(NewBuildValue value, NewConstructionsValue construction)
    {
      _value = value;
      _construction = construction;

      CreateFloorMap();

      var neighbours = FindNeighbours();

      return FindPath(neighbours);
    }

    private bool FindPath(List<NewBuildValue> neighbours)
    {
      foreach (NewBuildValue n in neighbours)
      {
        if (n.Type != (int)NewConstructionTypes.Foundation) continue;

        // Neighbour positions are shifted by the map origin; positions outside the row and
        // column range are skipped. A cell marked -1 is occupied by floor or foundation.
        var x = (int)n.Position.x - _minX;
        var z = (int)n.Position.z - _minZ;
        if (x < 0 || x >= _row || z < 0 || z >= _col) continue;
        if (_map[x, z] == -1) return true;
      }

      return false;
    }

    private List<NewBuildValue> FindNeighbours()
    {
      // Looks up the tile area 3 cells around the piece, on the ground (y 0 to 1).
      return _data.GetTile(new Vector3(_value.Position.x - 3, 0, _value.Position.z - 3), new Vector3(_value.Position.x + 3, 1, _value.Position.z + 3));
    }

    private void CreateFloorMap()
    {
      CreateEmptyMap();
      FillMap();
    }

    private void FillMap()
    {
      // A floor counts when its y rounded up equals the piece's y, so a floor at 2.4 matches a
      // piece at 3.
      var floor = _data.Type((int)NewConstructionTypes.Floor)
        .FindAll((x) => _value.Position.y == Mathf.Ceil(x.Position.y));

      var foundation = _data.Type((int)NewConstructionTypes.Foundation);
      // Drops the piece's own entry, found by GameObject name, so it does not mark the cells it
      // covers.
      var index = foundation.FindIndex(0, x => x.GameObject.name == _value.GameObject.name);
      if (index >= 0) foundation.RemoveAt(index);

      FillTiles(GetTiles(floor), -1);
      FillTiles(GetTiles(foundation), -1);
    }
    
    private void FillTiles(List<Tile> tiles,sbyte value)
    {
      for (var i = 0; i < tiles.Count; i++)
      {
        var tile = tiles[i];

        // Shifts tile coordinates into map space and skips cells outside the rectangle.
        var x = tile.X - _minX;
        var z = tile.Y - _minZ;
        if (x < 0 || x >= _row || z < 0 || z >= _col) continue;

        _map[x, z] = value;
      }
    }

    private void FillTiles(NewBuildValue floor,sbyte value)
    {
      var bounds = floor.GameObject.GetComponentInChildren<Renderer>().bounds;
      var min = Vector3Int.FloorToInt(bounds.min);
      var max =Vector3Int.FloorToInt(bounds.max);
      
      for (var x = min.x; x < max.x; x++)
      for (var z = min.z; z < max.z; z++)
        _map[x, z] = value;
    }
    
    private List<Tile> GetTiles(NewBuildValue floor)
    {
      var tiles = new List<Tile>();
      
      // Covers the floored renderer bounds as a half-open range, so x from 0.2 to 3.0 gives cells
      // 0, 1 and 2. Each value is cast to sbyte, so coordinates must lie in -128 to 127.
      var bounds = floor.GameObject.GetComponentInChildren<Renderer>().bounds;
      var min = Vector3Int.FloorToInt(bounds.min);
      var max =Vector3Int.FloorToInt(bounds.max);
      
      for (var x = min.x; x < max.x; x++)
      for (var z = min.z; z < max.z; z++)
        tiles.Add(new Tile(){X = (sbyte)x,Y = (sbyte)z});

      return tiles;
    }

    private List<Tile> GetTiles(List<NewBuildValue> floors)
    {
      var result = new List<Tile>();
      foreach (NewBuildValue floor in floors)
      {
        result.AddRange(GetTiles(floor));
      }
      
      return result;
    }

    private void CreateEmptyMap()
    {
      // Needs at least one entry, since groupX[0] is read. Each entry's Value carries the
      // position.
      var listBorders = _data.GroupByX().ToList();

      var groupX = listBorders.GroupBy((x) => x.Value.Position.x).OrderBy((x) => x.Key).ToArray();

      var left = groupX[0].ToList();
      left.Sort((a, b) => (int)a.Value.Position.z - (int)b.Value.Position.z);

      var right = groupX[groupX.Length - 1].ToList();
      right.Sort((a, b) => (int)a.Value.Position.z - (int)b.Value.Position.z);

      // Takes entries above the right column's middle z and below the left column's middle z. When
      // either set is empty, that whole column is used.
      var upList = listBorders.FindAll((x) => x.Value.Position.z > right[right.Count / 2].Value.Position.z).ToList();
      var downList = listBorders.FindAll((x) => x.Value.Position.z < left[left.Count / 2].Value.Position.z).ToList();
      if (upList.Count == 0) upList = right;
      if (downList.Count == 0) downList = left;

      var group1 = upList.GroupBy((x) => x.Value.Position.x).OrderBy((x) => x.Key).ToArray();
      var group2 = downList.GroupBy((x) => x.Value.Position.x).OrderBy((x) => x.Key).ToArray();


      var first1 = group1[0].ToList();
      first1.Sort((a, b) => (int)a.Value.Position.z - (int)b.Value.Position.z);

      var second1 = group2[0].ToList();
      second1.Sort((a, b) => (int)a.Value.Position.z - (int)b.Value.Position.z);

      sbyte x1, x2;
      sbyte z1, z2;

      // One corner is the highest-z entry of the lowest-x column of the upper set, the other is
      // the lowest-z entry of the lowest-x column of the lower set. Corners (0,5) and (2,-1) give
      // a 3 by 7 map with origin x 0, z -1.
      x1 = (sbyte)first1[first1.Count - 1].Value.Position.x;
      x2 = (sbyte)second1[0].Value.Position.x;
      z1 = (sbyte)first1[first1.Count - 1].Value.Position.z;
      z2 = (sbyte)second1[0].Value.Position.z;

      _row = (sbyte)(Mathf.Abs(x1 - x2) + 1);
      _col = (sbyte)(Mathf.Abs(z1 - z2) + 1);
      _minX = (sbyte)Mathf.Min(x1, x2);
      _minZ = (sbyte)Mathf.Min(z1, z2);

      _map = new sbyte[_row, _col];
      _map.Init(0);
    }

    public class Tile
    {
      /// <summary>
      /// Y holds the z coordinate.
      /// </summary>
      public sbyte X;
      public sbyte Y;
    }
  }
}
