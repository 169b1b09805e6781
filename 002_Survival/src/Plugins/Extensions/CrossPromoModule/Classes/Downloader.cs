/*
 * Wraps UnityWebRequest in coroutines that fetch text or textures from a URL and hand the result
 * to a callback. A single lazily created instance serves every caller. The coroutines do nothing
 * until a MonoBehaviour runs them with StartCoroutine.
 */
using System;
using System.Collections;
using Acme.Localization.Enums;
using UnityEngine;
using UnityEngine.Networking;

namespace Plugins.Extensions.CrossPromoModule.Classes
{
    public class Downloader
    {
        private static Downloader _instance;
        /// <summary>
        /// The instance is created on first access and reused afterwards.
        /// </summary>
        public static Downloader Instance => _instance ?? (_instance = new Downloader());
        public IEnumerator LoadingResource(string url, Action<string> completeText)
        {
            var www = UnityWebRequest.Get(url);

            yield return www.SendWebRequest();

            // On a network or HTTP error the message is logged and the callback is never invoked,
            // so callers get no signal of failure.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                yield break;
            }
            
            completeText?.Invoke(www.downloadHandler.text);
        }

        public IEnumerator LoadingResource(string url, Action<Texture2D> completeText)
        {
            var www = UnityWebRequestTexture.GetTexture(url);
            
            yield return www.SendWebRequest();
            
            // The texture overloads invoke the callback once the request finishes, with no check
            // of its error state.
            completeText?.Invoke(((DownloadHandlerTexture) www.downloadHandler).texture);
        }
        
        /// <summary>
        /// The number and language pass through unchanged, so the callback can tell which app and
        /// language the texture belongs to.
        /// </summary>
        public IEnumerator LoadingResource(string url, int number, Language language, Action<Texture2D, int, Language> completeText)
        {
            var www = UnityWebRequestTexture.GetTexture(url);
            
            yield return www.SendWebRequest();
            
            completeText?.Invoke(((DownloadHandlerTexture) www.downloadHandler).texture, number, language);
        }
    }
}
