using Il2CppDummyDll;
namespace DefaultNamespace
{
    /// <summary>
    /// Selects a skin by its index in the building's skin list.
    /// </summary>
    public interface ISkinsSelector
    {
        int GetSelectedIndex(string buildingUid);

        SkinValue GetSelected(string buildingUid);

        void Select(string buildingUid, int indexSkin);

        /// <summary>
        /// The construction whose skins are picked from (null clears it), and a random skin of the
        /// building.
        /// </summary>
        void Set(global::NewBuild.GameDesignerData.NewConstructionsValue construction);

        string GetRandomSkin(string buildingUid, global::NewBuild.GameDesignerData.NewConstructionsValue construction);
    }
}
