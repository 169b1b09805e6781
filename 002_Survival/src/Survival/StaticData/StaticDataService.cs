namespace Survival.StaticData
{
    /// <summary>
    /// A helper of the map scene, bound by MapInstaller as a single instance.
    /// </summary>
    public class StaticDataService
    {
        /// <summary>
        /// The sound of the uid: its clip from Resources/Sounds.
        /// </summary>
        public global::Data.Clip GetSound(string uid)
        {
            var sound = new global::Data.Clip();
            sound.Clips.Add(UnityEngine.Resources.Load<UnityEngine.AudioClip>("Sounds/" + uid));
            return sound;
        }
    }
}
