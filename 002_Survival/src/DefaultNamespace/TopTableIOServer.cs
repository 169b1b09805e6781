/*
 * Forwards leaderboard calls to one server command per operation and passes their callbacks
 * through. The tournament methods share state. StartTournament marks a start as pending, and a
 * GetTournamentTable call made meanwhile parks its callback. When the start answers Ok, the parked
 * callback gets the table for the last tournament id recorded.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.IO;
using Survival.LeadersBoard.IO.ServerRealisation;
using Survival.LeadersBoard.IO.ServerRealisation.Commands;
using UnityEngine;

namespace DefaultNamespace
{
    public class TopTableIOServer : ITopTableIO
    {
        readonly GetServerTime _serverTime;
        readonly ServerCreateId _serverCreateId;
        readonly ServerSendName _sendName;
        readonly ServerSendScore _sendScore;
        readonly ServerGetTop _serverGetTop;
        readonly ServerStartTournament _startTournament;
        readonly ServerGetMyPlace _serverGetMyPlace;

        /// <summary>
        /// Set by StartTournament and cleared when its answer comes back, whatever the result.
        /// </summary>
        bool _isWaitingStartTournament = false;
        /// <summary>
        /// Both StartTournament and GetTournamentTable write this, so the later call's id is the
        /// one fetched after a start.
        /// </summary>
        int _waitingTournament;
        Action<List<TopTableValue>, TopTableIOResult> _waitingResult;

        public void GetTime(Action<long, TopTableIOResult> result)
        {
            _serverTime.GetTime(result);
        }

        public void CreateId(string name, Action<UserData, string, TopTableIOResult> onCreate)
        {
            _serverCreateId.Run(name, onCreate);
        }

        public void SendScore(UserData user, int score, Action<TopTableIOResult> result)
        {
            _sendScore.Run(user, score, result);
        }

        public void SendName(UserData user, string name, Action<TopTableIOResult> result)
        {
            _sendName.Run(user, name, result);
        }

        public void GetGlobalTable(Action<List<TopTableValue>, TopTableIOResult> result)
        {
            _serverGetTop.RunGlobal(result);
        }

        public void GetMyGlobalPlace(UserData user, Action<TopTableValue, TopTableIOResult> result)
        {
            _serverGetMyPlace.RunGlobal(user, result);
        }

        public void StartTournament(int tournament, int hours, UserData user, Action<TopTableIOResult> result)
        {
            _isWaitingStartTournament = true;
            _waitingTournament = tournament;
            _startTournament.Run(tournament, hours, user, 
                        r =>
                        {
                            // Runs before the caller's callback, so any parked table request is
                            // sent before the caller hears about the start.
                            OnStartTournament(r);
                            result.CallSafety(r);
                        });
        }

        void OnStartTournament(TopTableIOResult result)
        {
            _isWaitingStartTournament = false;
            
            // On a failed start, the parked callback is left unrun.
            if (result != TopTableIOResult.Ok)
                return;

            _serverGetTop.RunTournament(_waitingTournament, _waitingResult);
        }

        public void GetTournamentTable(
            int tournament, Action<List<TopTableValue>, TopTableIOResult> result)
        {
            _waitingTournament = tournament;
            if (!_isWaitingStartTournament)
            {
                _serverGetTop.RunTournament(tournament, result);
                return;
            }

            // Example: StartTournament(3, …) then GetTournamentTable(3, cb) before the answer
            // arrives; cb is kept here, and OnStartTournament later runs RunTournament(3, cb).
            _waitingResult = result;
        }

        public void GetMyTournamentPlace(int tournament, UserData user, 
            Action<TopTableValue, TopTableIOResult> result)
        {
            _serverGetMyPlace.RunTournament(tournament, user, result);
        }
    }
}
