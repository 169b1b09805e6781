/*
 * Builds and caches index sequences walked in a square spiral, from the centre or reversed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.Preview
{
  public class CreateSnakeSquare
  {
    private readonly Dictionary<int, List<int>> _cacheFromCentre = new Dictionary<int, List<int>>();

    public List<int> FromCenter(int squareSize)
    {
      var listOk = new List<int>();

      // Size 0 is treated as 3. The cached list itself is returned, so a caller that changes it
      // changes later results.
      if (squareSize == 0)
        squareSize = 3;

      if (_cacheFromCentre.ContainsKey(squareSize))
        return _cacheFromCentre[squareSize];

      var width = squareSize;
      var height = squareSize;

      var direction = new Vector2Int(0, 1);
      var indexer = new Vector2Int(0, 0);

      var sizeReal = width * height;

      var i = 0;
      // Runs until the list has width*height+1 entries. Each entry is the counter i, which grows
      // on turns into a negative direction, so size 3 starts 0, 0, 1, 2.
      while (listOk.Count <= sizeReal)
      {
        listOk.Add(i);

        if ((direction.y == 1 && indexer.y >= i) ||
            (direction.y == -1 && indexer.y <= -i) ||
            (direction.x == 1 && indexer.x >= i) ||
            (direction.x == -1 && indexer.x <= -i)
          )
        {
          direction = new Vector2Int(direction.y, -direction.x);
          if (direction.x == -1 || direction.y == -1)
            i++;
        }


        indexer += direction;
      }

      _cacheFromCentre.Add(squareSize, listOk);

      return listOk;
    }

    public List<int> FromLeftUpAngle(int squareSize)
    {
      // Copies before reversing, which leaves the cached list as it is.
      var listReverse = new List<int>(FromCenter(squareSize));
      listReverse.Reverse();

      return listReverse;
    }
  }
}
