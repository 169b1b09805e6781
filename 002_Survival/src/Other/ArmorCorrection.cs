namespace Other
{
    /// <summary>
    /// Corrects the player's armour when skill effects change it.
    /// </summary>
    public class ArmorCorrection
    {
        /// <summary>
        /// How the portrait camera frames a player's model in its armour: the size that takes in
        /// the whole body, the bone it looks at and where it stands.
        /// </summary>
        public float CameraZoom(UnityEngine.ScreenOrientation orientation, string model) =>
            orientation == UnityEngine.ScreenOrientation.Portrait ? 1.1f : 0.9f;

        public string FindAngleBone => "Hips/Spine/Chest";

        public UnityEngine.Vector3 CameraPosition(string model) => new UnityEngine.Vector3(0f, 1f, 3f);
    }
}
