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
    }
}
