/*
 * Posts a form with the user's credentials, a tournament number and a length in hours to the
 * tournament start endpoint. The callback goes unchanged to Post.
 */
using DefaultNamespace;
using DefaultNamespace.IO;
using System;

namespace Survival.LeadersBoard.IO.ServerRealisation.Commands
{
    public class ServerStartTournament : ServerBaseCommand
    {
        private const string URL = "raft/tournament/start";

        public void Run(int tournament, int hours, UserData user, Action<TopTableIOResult> result)
        {
            var form = new UnityEngine.WWWForm();
            form.AddField("id", user.Id.ToString());
            form.AddField("password", user.Password);
            form.AddField("tournament", tournament);
            form.AddField("hours", hours);
            Post(URL, form, result);
        }
    }
}
