/*
 * Reads the created-places record from the data service on first use, keeps it in memory, and
 * writes it back under one key on Save.
 */
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Data.Location.Places.NewPlaces.Manager;

namespace DefaultNamespace.Places
{
    /// <summary>
    /// Keeps the list of new places created in the world.
    /// </summary>
    public class NewPlaceCreatedListSaver
    {
        private const string SAVE_KEY = "new.place.created.list";

        private readonly IDataService _dataService;
        private NewPlaceCreatedListSaveValue _value;

        public NewPlaceCreatedListSaveValue Value
        {
            get
            {
                if (_value != null)
                    return _value;
                // Only the first read loads; changes to the returned object reach the data service
                // only through Save.
                _value = _dataService.Get(SAVE_KEY, new NewPlaceCreatedListSaveValue());
                // A stored value that lacks a list reads it as null; these empty lists let callers
                // add to them without null checks.
                _value.OrdinaryAlreadyCreated ??= new List<string>();
                _value.OrdinaryPermitted ??= new List<string>();
                _value.Planned ??= new List<string>();
                _value.PlannedCreated ??= new List<string>();
                _value.StoryForeverCompleted ??= new List<string>();
                _value.StoryCount ??= new List<StoryLocationSaveCountValue>();
                return _value;
            }
        }

        public void Save()
        {
            _dataService.Set(SAVE_KEY, Value);
        }
    }
}
