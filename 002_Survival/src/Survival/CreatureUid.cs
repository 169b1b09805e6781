namespace Survival
{
    /// <summary>
    /// The uids statistics count things under (the backpack's openings under the creature recorder).
    /// </summary>
    public static class CreatureUid
    {
        public const string CreatureRecorder = "CreatureRecorder";
    }
}
