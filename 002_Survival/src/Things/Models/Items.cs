using Survival.Models;
using UnityEngine;

namespace Things.Models
{
    [CreateAssetMenu]
    public class Items : DownloadableScriptableObject
    {
    }
}
