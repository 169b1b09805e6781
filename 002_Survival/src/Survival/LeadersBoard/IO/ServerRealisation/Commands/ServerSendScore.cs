/*
 * Posts the user's id, password and a new score as a form to the player save endpoint. Post
 * reports the outcome straight to the caller's callback.
 */
using DefaultNamespace;
using DefaultNamespace.IO;
using System;

namespace Survival.LeadersBoard.IO.ServerRealisation.Commands
{
    public class ServerSendScore : ServerBaseCommand
    {
        private const string URL = "raft/player/save";

        public void Run(UserData user, int score, Action<TopTableIOResult> result)
        {
            var form = new UnityEngine.WWWForm();
            form.AddField("id", user.Id.ToString());
            form.AddField("password", user.Password);
            form.AddField("score", score);
            Post(URL, form, result);
        }
    }
}
