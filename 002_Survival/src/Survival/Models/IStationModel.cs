namespace Survival.Models
{
    /// <summary>
    /// A model a station runs on (the gift tree's gifts), listed in its settings.
    /// </summary>
    public interface IStationModel
    {
    }
}
