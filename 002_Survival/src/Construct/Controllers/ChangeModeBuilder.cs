/*
 * Keeps the automatic building mode flag in memory only. The replace panel calls Initialize when
 * it starts listening, flips the flag from its auto-finder button and reads it to decide whether
 * the move buttons appear.
 */
using Acme.Cloud.DataService.Interfaces;
using Zenject;

namespace Construct.Controllers
{
    public class ChangeModeBuilder : IInitializable
    {
        private readonly IDataService _dataService;
        
        private bool _isAutoModeEnable;
        
        private const string SAVE_KEY = "auto.building.mode";

        public bool IsAutoModeEnable
        {
            get => _isAutoModeEnable;
            set => _isAutoModeEnable = value;
        }

        private void Save()
        {
        }

        private void Load()
        {
        }

        public void Initialize()
        {
        }
    }
}
