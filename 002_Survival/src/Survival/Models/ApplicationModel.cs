namespace Survival.Models
{
    /// <summary>
    /// The application's name, the root of the game's asset menu (other game assets sit under "Survival/").
    /// </summary>
    public static class ApplicationModel
    {
        public const string APP_NAME = "Survival";
    }
}
