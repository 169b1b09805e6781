namespace Things.Models
{
    /// <summary>
    /// An entry of the items database as the quests panel reads it.
    /// </summary>
    public class Meta<T>
    {
        public T Value;
    }

    /// <summary>
    /// What a quest asked of an item: to make it at a station or to craft it.
    /// </summary>
    public class ItemEvents
    {
        public bool DoMake, DoFisherman, DoCraft, Crafting, IsCutscene;
        public string Uid, HasItemUid, HasItemGroupStation;
    }
}
