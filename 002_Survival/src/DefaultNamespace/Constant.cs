namespace DefaultNamespace
{
    /// <summary>
    /// Fixed names the windows switch on.
    /// </summary>
    public static class Constant
    {
        public static class Popups
        {
            /// <summary>
            /// Uids of the yes/no popups whose texts the popup sets itself.
            /// </summary>
            public static class Defaults
            {
                public const string AskSuicide = "AskSuicide";
                public const string AskQiutProcess = "AskQiutProcess";
                public const string AskExpire = "AskExpire";
            }
        }
    }
}
