/*
 * Posts the user's id, password and a display name to the same player save endpoint that score
 * uploads use. The name field takes the place of score.
 */
using DefaultNamespace;
using DefaultNamespace.IO;
using System;

namespace Survival.LeadersBoard.IO.ServerRealisation
{
    public class ServerSendName : ServerBaseCommand
    {
        private const string URL = "raft/player/save";
        
        public void Run(UserData user, string name, Action<TopTableIOResult> result)
        {
            var form = new UnityEngine.WWWForm();
            form.AddField("id", user.Id.ToString());
            form.AddField("password", user.Password);
            form.AddField("name", name);
            Post(URL, form, result);
        }
    }
}
