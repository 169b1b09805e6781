namespace EnvironmentMobile
{
    /// <summary>
    /// The scene in play, by its type (the scene's name), as the scene's installer tells it.
    /// </summary>
    public class ActiveScene
    {
        public readonly string sceneType;

        public ActiveScene(string sceneType)
        {
            this.sceneType = sceneType;
        }
    }
}
