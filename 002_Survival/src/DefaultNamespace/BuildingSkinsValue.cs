/*
 * Serializable list of the skin values that belong to the building with the given uid.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    [Serializable]
    public class BuildingSkinsValue
    {
        public string BuildingUid;
        public List<SkinValue> Values;
    }
}
