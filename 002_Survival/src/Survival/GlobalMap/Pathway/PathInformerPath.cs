using Survival.GlobalMap.Pathway.Data;

namespace Survival.GlobalMap.Pathway
{
    /// <summary>
    /// The owner id Tanyusha's journeys are saved under.
    /// </summary>
    public static class PathInformerPath
    {
        public static int GetTanyushaKey() => (int)OwnerTypes.Tanyusha;
    }
}
