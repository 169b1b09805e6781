/*
 * Builds a slash-separated path of Transform names: first the full root-down path of transform,
 * then a path chosen from target's parent. Example: with transform B in Root/A/B, target Root/A/C
 * gives "A/C", and target Root/X gives "X".
 */
using UnityEngine;


namespace BrisaFen.Editor.Prefabs
{
  static class TransformExtensions
  {
    public static string PathTo(this Transform transform, Transform target)
    {
      var path = transform.name;

      while (true)
      {
        var parent = transform.parent;

        if (parent == null)
          break;

        path = parent.name + '/' + path;
        transform = parent;
      }

      Transform t = target;

      while (true)
      {
        var parent = t.parent;

        if (parent == null)
          break;

        var name = parent == transform ? path : (parent.name + '/' + t.name);

        if (name.CompareTo(path) == 0)
        {
          path = t.name;
        }
        else
        {
          path = name;
          break;
        }

        t = parent;
      }

      return path;
    }
  }
}
