/*
 * Asks the leaderboard server for one user's place and score, either globally or in a given
 * tournament, through a GET with the id in the query string. The answer is parsed into the
 * TopTableValue created for that run and handed to the stored callback.
 */
using System;
using DefaultNamespace;
using DefaultNamespace.IO;
using UnityEngine;

namespace Survival.LeadersBoard.IO.ServerRealisation.Commands
{
    public class ServerGetMyPlace : ServerBaseCommand
    {
        private const string URL_GLOBAL = "raft/player/position";
        private const string URL_TOURNAMENT = "raft/tournament/position";

        /// <summary>
        /// Both fields are replaced on each Run, so one instance serves one request at a time.
        /// </summary>
        private Action<TopTableValue, TopTableIOResult> _result;
        private TopTableValue _value;

        public void RunGlobal(UserData user, Action<TopTableValue, TopTableIOResult> result)
        {
            _result = result;
            _value = new TopTableValue { Id = user.Id };
            Get(URL_GLOBAL + "?id=" + user.Id, OnResult);
        }

        public void RunTournament(int tournament, UserData user, Action<TopTableValue, TopTableIOResult> result)
        {
            _result = result;
            _value = new TopTableValue { Id = user.Id };
            Get(URL_TOURNAMENT + "?id=" + user.Id + "&tournament=" + tournament, OnResult);
        }

        private void OnResult(string resultString, TopTableIOResult result)
        {
            if (result != TopTableIOResult.Ok)
            {
                // On a non-Ok result the callback gets null in place of a value.
                _result.CallSafety(null, result);
                return;
            }
            // JsonUtility maps fields by exact name: {"position":5,"score":120} gives Place 5 and
            // Score 120, and a missing field stays 0.
            var json = JsonUtility.FromJson<Json>(resultString);
            _value.Place = json.position;
            _value.Score = json.score;
            _result.CallSafety(_value, TopTableIOResult.Ok);
        }
        
        [Serializable]
        private class Json
        {
            public int position;
            public int score;
        }
    }
}
