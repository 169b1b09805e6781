/*
 * Persistent receiver for native push callbacks, which arrive by method name. Both actions must be
 * assigned before a callback arrives.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Extentons.Bridge;


namespace Push.Local
{
    public class LocalPushListener : MonoBehaviour
    {
        private static LocalPushListener _instanceSdk;

        public Action<int> OnLocalPushClicked;
        public Action<string> OnFirebasePushClicked;

        public void Awake()
        {
            // Naming the object after its type gives native senders a fixed target that survives
            // scene loads.
            name = GetType().Name;
            DontDestroyOnLoad(gameObject);
        }

        public void PUSHED_LOCAL(string pushId)
        {
            Debug.LogError("PUSHED_LOCAL " + pushId);
            OnLocalPushClicked(Convert.ToInt32(pushId));
        }

        public void PUSHED_FIREBASE(string extra)
        {
            OnFirebasePushClicked(extra);
        }
    }
}
