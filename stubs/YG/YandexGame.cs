// Stand-in for the Yandex Games SDK's YandexGame (PluginYG): the game pauses its sound while the
// platform shows an ad and resumes it after. No platform or ad is here: resuming lets the sound play.
using UnityEngine;

namespace YG
{
    public static class YandexGame
    {
        public static void ResumeAllVolumes()
        {
            AudioListener.pause = false;
        }
    }
}
