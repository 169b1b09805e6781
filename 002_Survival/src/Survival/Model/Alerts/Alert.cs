using UnityEngine;

namespace Survival.Model.Alerts
{
    /// <summary>
    /// Marks an object that sets off alerts where it goes.
    /// </summary>
    public class Alert : MonoBehaviour
    {
    }
}
