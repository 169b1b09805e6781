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
    }
}
