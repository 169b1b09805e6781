/*
 * Holds the resource definitions and looks them up by uid.
 */
using System.Linq;
using UnityEngine;

namespace Survival.Ux
{
    [CreateAssetMenu(menuName = "Survival/Construction/Resources/DataBase", fileName = "Resources Data Base", order = 0)]
    public class ResourcesDataBase : ScriptableObject
    {
        [SerializeField] private Resource[] _resources;

        public Resource Find(string uid)
        {
            // First throws InvalidOperationException when no uid matches.
            return _resources.First(x => x.Uid == uid);
        }
    }
}
