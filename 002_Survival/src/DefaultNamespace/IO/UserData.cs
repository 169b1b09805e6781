/*
 * Player identity for leaderboard calls: a numeric id and its password.
 */
using System;


namespace DefaultNamespace.IO
{
    [Serializable]
    public class UserData
    {
        public long Id;
        public string Password;
    }
}
