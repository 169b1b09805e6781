/*
 * Runs GET and POST requests as Unity coroutines against the configured server name plus a path,
 * one at a time per instance. Each caller gets the response text with Ok, or an error text with
 * Error. A request that finds another in flight yields frame by frame until _isRequest clears,
 * then claims it.
 */
using System.Collections;
using DefaultNamespace.IO;
using Other;
using UnityEngine;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;

namespace DefaultNamespace
{
    public partial class ServerBaseCommand
    {
        readonly UnityHelper _helper;
        readonly ExtraSettings _extraSettings;
        /// <summary>
        /// True from the moment a coroutine claims the slot until its result is handled; the GET
        /// and POST coroutines share it.
        /// </summary>
        bool _isRequest;

        protected void Get(string path, System.Action<string, TopTableIOResult> result)
        {
            _helper.StartCoroutine(GetIEnumerator(path, result));
        }

        IEnumerator GetIEnumerator(string path, System.Action<string, TopTableIOResult> result)
        {
            // Coroutines resume on the main thread one at a time, so the first waiter to see false
            // sets the flag back to true before any other waiter checks it.
            while (_isRequest)
                yield return null;

            _isRequest = true;
            
            using var www = UnityWebRequest.Get(_extraSettings.ServerName + path);
            yield return www.SendWebRequest();

            if (www.result != 
                UnityWebRequest.Result.Success)
            {
            
                Debug.LogWarning($"{www.result} {www.error} ! {path} Path");
                // This is cleared before the error callback runs, while the success path clears it
                // after its callback.
                _isRequest = false;
                result.CallSafety($"{www.result} {www.error} ! {path}", TopTableIOResult.Error);
                yield break;
            }
            
            result.CallSafety(www.downloadHandler.text, TopTableIOResult.Ok);
            
            _isRequest = false;
        }
        
        protected void Post(string path, WWWForm form, System.Action<TopTableIOResult> result)
        {
            // The response body is dropped; only the outcome reaches the caller.
            _helper.StartCoroutine(GetIEnumerator(path, form, (answer, r) => result.CallSafety(r)));
        }

        /// <summary>
        /// As Post, with the response body on success (the error text on failure), as the GET path gives it.
        /// </summary>
        protected void Post(string path, WWWForm form, System.Action<string, TopTableIOResult> result)
        {
            _helper.StartCoroutine(GetIEnumerator(path, form, result));
        }

        IEnumerator GetIEnumerator(string path, WWWForm form, System.Action<string, TopTableIOResult> result)
        {
            while (_isRequest)
                yield return null;

            _isRequest = true;
            
            using var www = UnityWebRequest.Post(_extraSettings.ServerName + path, form);
            yield return www.SendWebRequest();

            if (www.result != 
                UnityWebRequest.Result.Success)
            {
                Debug.LogWarning($"{www.result} {www.error} ! {path} Path");
                _isRequest = false;
                result.CallSafety($"{www.result} {www.error} ! {path}", TopTableIOResult.Error);
                yield break;
            }
            
            result.CallSafety(www.downloadHandler.text, TopTableIOResult.Ok);
            _isRequest = false;
        }
    }
}
