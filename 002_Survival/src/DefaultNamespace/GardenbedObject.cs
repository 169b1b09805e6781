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

        /// <summary>
        /// The category of the scene objects it stands for, the names of their markers, the height its
        /// drop stands at, and its id: above 1000 a plant's (a seed to plant), below an animal's.
        /// </summary>
        public string Category;
        public List<string> MarkerName = new List<string>();
        public float NewTransformY;
        public int ID;
    }

    /// <summary>
    /// The markers (by name) of one category of objects.
    /// </summary>
    [Serializable]
    public class GardenbedGroup
    {
        public string Category;
        public List<string> MarkerNames = new List<string>();
    }
}
