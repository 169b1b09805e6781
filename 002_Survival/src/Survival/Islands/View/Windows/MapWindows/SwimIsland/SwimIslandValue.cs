/*
 * The argument for opening the swim window: the target island, with the energy taken from the
 * MapWindowValue base.
 */
using Survival.Islands.Data;
using UnityEngine;

namespace Survival.Islands.View.Windows.MapWindows.SwimIsland
{
     public class SwimIslandValue : MapWindowValue
     {
          public Index Island;
     }
}
