using System.Collections.Generic;
using UnityEngine;

namespace Survival.Components
{
    /// <summary>
    /// The station markers a building carries.
    /// </summary>
    public class UIStationManager : MonoBehaviour
    {
        public List<UIStationComponent> List;
    }
}
