using UnityEngine;

namespace Survival.GlobalMap.MapView
{
    /// <summary>
    /// The map window's panels, as its installer lists them.
    /// </summary>
    public interface IInterfaceWindow
    {
    }

    /// <summary>
    /// The map window's control assets, as its installer lists them.
    /// </summary>
    public interface IControlWindow
    {
    }

    /// <summary>
    /// The sped-up swim on the map (named by the installer only).
    /// </summary>
    public class SpeedUp
    {
    }

    public interface IMapGenerationData
    {
    }

    /// <summary>
    /// The map generation's data on the map window (named by the installer only).
    /// </summary>
    public class MapGenerationData : MonoBehaviour, IMapGenerationData
    {
    }

    public interface ICodeRequired
    {
    }

    /// <summary>
    /// The map window's required codes (named by the installer only).
    /// </summary>
    public class CodeRequired : MonoBehaviour, ICodeRequired
    {
    }
}
