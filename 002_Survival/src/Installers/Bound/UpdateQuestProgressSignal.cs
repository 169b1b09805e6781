namespace Installers
{
    /// <summary>
    /// A signal of the game world that SurvivalInstaller declares.
    /// </summary>
    public class UpdateQuestProgressSignal
    {
    }
}
