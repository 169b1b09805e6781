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
        /// Set while a tournament start is in flight; tournament table requests made in that time
        /// are held back until it ends.
        /// </summary>
        bool _isWaitingStartTournament = false;
        int _waitingTournament;
        Action<List<TopTableValue>, TopTableIOResult> _waitingResult;

        public void GetTime(Action<long, TopTableIOResult> result)
        {
            _serverTime.Takein((t) => result.CallSafety(t, TopTableIOResult.SUCCESS), 
                (s, r) => result.CallSafety(default, TopTableIOResult.ERROR));
        }

        public void CreateId(string name, Action<UserData, string, TopTableIOResult> onCreate)
        {
            _serverCreateId.Run(name, onCreate);
        }

        public void SendScore(UserData user, int score, Action<TopTableIOResult> result)
        {
            // Success passes the status through; on error the second argument carries the status
            // to the caller.
            _sendScore.Send(user.id, score, (t) => result.CallSafety(t), 
                (s, r) => result.CallSafety(r));
        }

        public void SendName(UserData user, string name, Action<TopTableIOResult> result)
        {
            _sendName.Send(user.id, name, (t) => result.CallSafety(t), 
                (s, r) => result.CallSafety(r));
        }

        public void GetGlobalTable(Action<List<TopTableValue>, TopTableIOResult> result)
        {
            _serverGetTop.Run(QuariesPath.GlobalTop, result);
        }

        public void GetMyGlobalPlace(UserData user, Action<TopTableValue, TopTableIOResult> result)
        {
            _serverGetMyPlace.GetGlobalPlace(user.id, result);
        }

        public void StartTournament(int tournament, int hours, UserData user, Action<TopTableIOResult> result)
        {
            // Both fields are set before Run so that a table request arriving during the start is
            // queued against this tournament.
            _isWaitingStartTournament = true;
            _waitingTournament = tournament;
            _startTournament.Run(tournament, user.id, hours, 
                    () =>
                    {
                        // The held table request is sent before the caller hears about success.
                        OnStartTournament(TopTableIOResult.SUCCESS);
                        result.CallSafety(TopTableIOResult.SUCCESS);
                    }, 
                        (s, r) =>
                        {
                            OnStartTournament(r);
                            result.CallSafety(r);
                        });
        }

        void OnStartTournament(TopTableIOResult result)
        {
            // Cleared on both success and failure, so later table requests go out straight away.
            _isWaitingStartTournament = false;
            
            // On failure any held table request is never sent and its callback is not called.
            if (result != TopTableIOResult.SUCCESS)
                return;

            // Uses the last tournament asked for; GetTournamentTable may have replaced the one
            // given to StartTournament.
            _startTournament.Run(_waitingTournament, _waitingResult, 
                (s, r) => _waitingResult.CallSafety(default, r));
        }

        public void GetTournamentTable(
            int tournament, Action<List<TopTableValue>, TopTableIOResult> result)
        {
            // Stored even when sent straight away, so a later start completion uses the newest
            // tournament.
            _waitingTournament = tournament;
            if (!_isWaitingStartTournament)
            {
                _startTournament.Run(tournament, result, 
                    (s, r) => result.CallSafety(default, r));
                return;
            }

            // Only one held request is kept; a second call during a start replaces the first
            // callback.
            _waitingResult = result;
        }

        public void GetMyTournamentPlace(int tournament, UserData user, 
            Action<TopTableValue, TopTableIOResult> result)
        {
            _serverGetMyPlace.GetTournamentPlace(user.id, tournament, result);
        }
    }
}
