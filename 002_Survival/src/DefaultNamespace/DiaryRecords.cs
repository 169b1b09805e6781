namespace DefaultNamespace
{
    /// <summary>
    /// The uids of the journal's records, in the order the journal statistic hands them out.
    /// </summary>
    public static class DiaryRecords
    {
        public const string JournalR1 = "JournalR1";
        public const string JournalR2 = "JournalR2";
        public const string JournalR3 = "JournalR3";
        public const string JournalR4 = "JournalR4";
        public const string JournalR5 = "JournalR5";
        public const string JournalR6 = "JournalR6";
        public const string JournalZ1 = "JournalZ1";
        public const string JournalZ2 = "JournalZ2";
        public const string JournalZ3 = "JournalZ3";
        public const string JournalZ4 = "JournalZ4";
        public const string JournalZ5 = "JournalZ5";
    }

    /// <summary>
    /// The statistics the story keeps by name.
    /// </summary>
    public static class StatisticsNames
    {
        public const string TheJournalDiaryReceived = "TheJournalDiaryReceived";
    }
}
