using Survival.Islands.Data;
using UnityEngine;
using Survival.Islands.Models;      
using Survival.Value;

namespace Survival.Islands.View.Windows.MapWindows.SwimIsland
{
     /// <summary>
     /// The open argument for the island window. Island selects which island's data is shown.
     /// </summary>
     public class SwimIslandValue : MapWindowValue
     {
          public Index Island;
     }
}
