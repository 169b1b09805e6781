/*
 * Asks the server to create a player for a name. It posts the name as a form field, parses the
 * JSON reply into id, password and name, and passes the stored callback a UserData with the id and
 * password, plus the password itself. A failed request calls the callback with default values and
 * the error result.
 */
using System;
using DefaultNamespace.IO;
using UnityEngine;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;

namespace DefaultNamespace
{
    public class ServerCreateId : ServerBaseCommand
    {
        /// <summary>
        /// Relative to the server the settings name (ExtraSettings.ServerName).
        /// </summary>
        const string URL = "raft/player/generate";

        /// <summary>
        /// Held in a field between Run and OnResult; each call to Run replaces it.
        /// </summary>
        Action<UserData, string, TopTableIOResult> _onCreate;

        /// <summary>
        /// Field names match the reply's JSON keys, because JsonUtility maps fields by name; name
        /// is parsed but not used.
        /// </summary>
        class JsonAnswer
        {
            public string password;
            public string name;
            public int id;
        }

        public void Run(string name, Action<UserData, string, TopTableIOResult> onCreate)
        {
            _onCreate = onCreate;
            
            var form = new WWWForm();
            form.AddField("name", name);

            Post(URL, form, (answer, result) => 
            {
                if (result == TopTableIOResult.Ok)
                {
                    // The server's answer holds the new player's id and password.
                    OnResult(answer, TopTableIOResult.Ok);
                }
                else
                {
                    _onCreate(default, default, result);
                }
            });
        }

        void OnResult(string resultString, TopTableIOResult result)
        {
            if (result == TopTableIOResult.Ok)
            {
                var dict = JsonUtility
                    .FromJson<JsonAnswer>(resultString);
                
                var userData = new UserData { Id = dict.id, Password = dict.password };
                _onCreate.CallSafety(userData, dict.password, TopTableIOResult.Ok);
            }
            else
            {
                _onCreate.CallSafety(default, default, result);
            }
        }
    }
}
