/*
 * Fetches the leaderboard top list, globally or for one tournament, with a GET. It parses the JSON
 * answer into rows and passes them to the stored callback as TopTableValue items whose place comes
 * from their order.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.IO;

namespace Survival.LeadersBoard.IO.ServerRealisation.Commands
{
    public class ServerGetTop : ServerBaseCommand
    {
        private const string URL_GLOBAL = "raft/player/top";
        private const string URL_TOURNAMENT = "raft/tournament/top";

        /// <summary>
        /// Replaced by each Run, so overlapping requests on one instance share the latest callback.
        /// </summary>
        private Action<List<TopTableValue>, TopTableIOResult> _onGetTable;

        public void RunGlobal(Action<List<TopTableValue>, TopTableIOResult> result)
        {
            _onGetTable = result;
            Get(URL_GLOBAL, OnGet);
        }
        
        public void RunTournament(int tournament, Action<List<TopTableValue>, TopTableIOResult> result)
        {
            _onGetTable = result;
            Get(URL_TOURNAMENT + "?tournament=" + tournament, OnGet);
        }

        private void OnGet(string resultString, TopTableIOResult result)
        {
            if (result != TopTableIOResult.Ok)
            {
                // A failed request reports null with the failing result rather than an empty list.
                _onGetTable.CallSafety(null, result);
                return;
            }
            // JsonUtility needs the array under a key named exactly "List". A null answer or a
            // missing array becomes an empty list.
            var answer = UnityEngine.JsonUtility.FromJson<JsonAnswer>(resultString);
            _onGetTable.CallSafety(GetListFromArray(answer?.List ?? new Json[0]), TopTableIOResult.Ok);
        }

        /// <summary>
        /// Turns the parsed rows into the list handed to the callback; the rows come best first,
        /// so a row's place is its position.
        /// </summary>
        private List<TopTableValue> GetListFromArray(Json[] rows)
        {
            var list = new List<TopTableValue>();
            for (var i = 0; i < rows.Length; i++)
                list.Add(new TopTableValue { Id = rows[i].id, Name = rows[i].name, Score = rows[i].score, Place = i + 1 });
            return list;
        }
        
        [Serializable]
        private class JsonAnswer
        {
            public Json[] List;
        }
        
        [Serializable]
        private class Json
        {
            public long id;
            public string name;
            public int score;
        }
    }
}
