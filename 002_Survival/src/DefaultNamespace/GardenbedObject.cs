using System;
using System.Collections.Generic;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    /// <summary>
    /// Serializable garden object definition with its prefab, tools, resources and sounds.
    /// </summary>
    [Serializable]
    public class GardenbedObject
    {
        public string Uid;
        public string Prefab;
        public string PrefabName => Prefab;
        public List<string> Tools;
        public int Quantity;
        public List<ResWithProbality> Res;
        public string SoundPick;
        public string SoundDepletion;
    }
}
