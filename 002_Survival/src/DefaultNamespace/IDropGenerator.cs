using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    /// <summary>
    /// Both members take a GameObject together with its unique key.
    /// </summary>
    public interface IDropGenerator
    {
        void Generate(GameObject go, string unique);

        void Destroy(GameObject go, string unique);

        /// <summary>
        /// A house's own drop: whether it was made, the house's kind (a LocationHouseType), its drop by id,
        /// and who hears it made again. A location's generator holds none.
        /// </summary>
        bool Generated { get => false; set { } }

        int DropSubType => (int) global::Data.Location.Data.LocationHouseType.None;

        System.Action RegenerateAction => null;

        void ClearDrop() { }

        void AddDrop(string id, System.Collections.Generic.List<string> drop) { }
    }
}
