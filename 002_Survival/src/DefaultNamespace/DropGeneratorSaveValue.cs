/*
 * Saves one drop generator's unique key and its containers' saved states.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    [Serializable]
    public class DropGeneratorSaveValue
    {
        public string Unique;
        public List<DropGeneratorContainerSaveValue> Containers;
    }
}
