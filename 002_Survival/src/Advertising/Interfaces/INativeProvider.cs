using UnityEngine;
namespace Advertising.Interfaces
{

    /// <summary>
    /// Represents a native advertisement provider.
    /// </summary>
    public interface INativeProvider
    {
        /// <summary>
        /// Load native ads per callback
        /// </summary>
        void LoadMore();

        /// <summary>
        /// Amount of current native ads loaded
        /// </summary>
        /// <returns> Amount of current native ads loaded.</returns>
        int Total();

        /// <summary>
        /// Current ad json returned as string
        /// </summary>
        /// <returns>Current ad as string</returns>
        string GetCurrentJSON();

        /// <summary>
        /// Get current ad index
        /// </summary>
        /// <returns>Get current ad index</returns> 
        int GetCurrentIndex();

        /// <summary>
        /// Send ad Click  
        /// </summary>
        /// <param name="index">index position</param>
        void SendClick(int index);

        /// <summary>
        /// Send ad Impression 
        /// </summary>
        /// <param name="index">index position</param> 
        void SendImpression(int index);

        /// <summary>
        /// clean cache
        /// </summary> 
        void Clean();

        /// <summary>
        /// Check if package is installed or not
        /// </summary>
        /// <param name="package">package name</param>
        /// <returns>bool</returns>
        bool IsPackageExists(string package);
    }
}
