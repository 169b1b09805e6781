using System;

namespace Other
{
    public partial class Loading
    {
        /// <summary>A click on the block that covers the screen while the game waits.</summary>
        public event Action ClickListener;

        /// <summary>Shows the block while an ad video is awaited, hides it after.</summary>
        public void SetWaitingVideo(bool waiting)
        {
            gameObject.SetActive(waiting);
        }

        public void HideBlock()
        {
            gameObject.SetActive(false);
        }

        /// <summary>Shows the loading screen for the named step, calls onLoaded after the seconds given.</summary>
        public void StartLoad(string key, float seconds, Action onLoaded)
        {
            gameObject.SetActive(true);
            StartCoroutine(WaitLoad(seconds, onLoaded));
        }

        private System.Collections.IEnumerator WaitLoad(float seconds, Action onLoaded)
        {
            yield return new UnityEngine.WaitForSeconds(seconds);
            onLoaded?.Invoke();
        }

        /// <summary>Hides the loading screen (at once, or animated when the view has an animation).</summary>
        public void Close(bool animated)
        {
            gameObject.SetActive(false);
        }

        /// <summary>Shows the loading screen.</summary>
        public void Show() => gameObject.SetActive(true);
    }
}
