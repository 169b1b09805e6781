/*
 * Leaderboard contract in which every call reports back through a callback carrying a
 * TopTableIOResult, along with any data: server time, a new user, a table or the player's own row.
 * CreateId builds a user from a name and supplies the UserData that the score, name and tournament
 * calls take. Tournaments are addressed by an int number.
 */
using System;
using System.Collections.Generic;


namespace DefaultNamespace.IO
{
    public interface ITopTableIO
    {
        void GetTime(Action<long, TopTableIOResult> result); 
        void CreateId(string name, Action<UserData, string, TopTableIOResult> onCreate);
        void SendScore(UserData user, int score, Action<TopTableIOResult> result);
        void SendName(UserData user, string name, Action<TopTableIOResult> result);
        void GetGlobalTable(Action<List<TopTableValue>, TopTableIOResult> result);
        void GetMyGlobalPlace(UserData user, Action<TopTableValue, TopTableIOResult> result);
        void StartTournament(int tournament, int hours, UserData user, Action<TopTableIOResult> result);
        void GetTournamentTable(int tournament, Action<List<TopTableValue>, TopTableIOResult> result);
        void GetMyTournamentPlace(int tournament, UserData user, Action<TopTableValue, TopTableIOResult> result);
    }

    /// <summary>
    /// Outcome of each call: success, no internet connection, or any other error.
    /// </summary>
    public enum TopTableIOResult
    {
        Ok,
        NoInet,
        Error
    }
}
