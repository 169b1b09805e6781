namespace Survival
{
    /// <summary>
    /// The names of the game's scenes.
    /// </summary>
    public static class SceneController
    {
        public const string TUTORIAL_SCENE = "Tutorial";
    }
}
