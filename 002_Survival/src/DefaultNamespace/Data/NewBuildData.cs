using UnityEngine;

namespace DefaultNamespace.Data
{
    public class NewBuildData : ScriptableObject
    {
    }
}
