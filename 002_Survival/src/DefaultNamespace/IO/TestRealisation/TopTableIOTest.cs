/*
 * Implements ITopTableIO with members that do nothing. None of them calls the callback it is
 * given, so a caller waiting on a time, id, place or table gets neither a result nor an error. The
 * fields are declared but neither set nor read here.
 */
using System;
using System.Collections.Generic;

namespace DefaultNamespace.IO.TestRealisation
{
    public class TopTableIOTest : ITopTableIO
    {
        private readonly GetServerTime _serverTime;
        private readonly List<TopTableValue> _testList;
        private readonly TopTableValue _testMy;

        /// <summary>
        /// The body is empty, so result is never invoked, and unlike GetServerTime.GetTime no
        /// loader state is touched.
        /// </summary>
        public void GetTime(Action<long, TopTableIOResult> result)
        {
        }

        public void CreateId(string name, Action<UserData, string, TopTableIOResult> onCreate)
        {
        }

        public void SendScore(UserData user, int score, Action<TopTableIOResult> result)
        {
        }

        public void SendName(UserData user, string name, Action<TopTableIOResult> result)
        {
        }

        public void GetGlobalTable(Action<List<TopTableValue>, TopTableIOResult> result)
        {
        }

        public void GetMyGlobalPlace(UserData user, Action<TopTableValue, TopTableIOResult> result)
        {
        }

        public void StartTournament(int tournament, int hours, UserData user, Action<TopTableIOResult> result)
        {
        }

        public void GetTournamentTable(int tournament, Action<List<TopTableValue>, TopTableIOResult> result)
        {
        }

        public void GetMyTournamentPlace(int tournament, UserData user, Action<TopTableValue, TopTableIOResult> result)
        {
        }
    }
}
