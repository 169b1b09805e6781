using UnityEngine;
using UnityEngine.UI;

namespace MainScreen
{
    /// <summary>
    /// The display's frames as time (the screen draws 60 a second).
    /// </summary>
    public static class DisplayService
    {
        private const float FRAMES_PER_SECOND = 60f;

        public static float DisplayFramesToTime(int frames) => frames / FRAMES_PER_SECOND;
    }

    /// <summary>
    /// The main screen's sounds: the play button's constant sound at its volume, its press and the game's launch.
    /// </summary>
    public static class SoundController
    {
        public static float PlayButtonVolume { get; private set; }
        public static int PlayButtonPresses { get; private set; }
        public static int Launches { get; private set; }

        public static void SetConstantSoundForPlayButton(float volume) => PlayButtonVolume = volume;

        public static void PlayPlayButtonSound() => PlayButtonPresses++;

        public static void StartLaunchGameSound() => Launches++;
    }

    /// <summary>
    /// The game's modes: the one the player picked loads its map; the sandbox opens once it is available.
    /// </summary>
    public class BlackMagicHelper
    {
        public static BlackMagicHelper Current { get; } = new BlackMagicHelper();

        public GameMode SelectedMode;
        public bool IsSandboxAvailable;

        public class GameMode
        {
            public string Scene = "GameScene";

            public void StartMapLoading() => UnityEngine.SceneManagement.SceneManager.LoadScene(Scene);
        }
    }

    /// <summary>
    /// The mode of the saved game, none before one is saved.
    /// </summary>
    public static class SaveLoadController
    {
        public static BlackMagicHelper.GameMode currentMode;
    }

    public static class DebugLogger
    {
        public static void Error(string message) => Debug.LogError(message);
    }

    /// <summary>
    /// A colour with one of the fixed alphas.
    /// </summary>
    public static class Colors
    {
        public enum Alpha { NONE, LOW, HIGH }

        public static Color Set(Color color, Alpha alpha) =>
            new Color(color.r, color.g, color.b, alpha == Alpha.HIGH ? 1f : alpha == Alpha.LOW ? 0.5f : 0f);
    }

    public static class TextServiceManager
    {
        public static void SetTextTextMeshPro(Text text, string value, FontStyle style) => text.text = value;
    }
}
