using System;
using System.Collections.Generic;
using DefaultNamespace.Places.NewPlaces.Data;
using Data.Location.Places.NewPlaces.Manager;
using Statistics.Signals;

namespace DefaultNamespace.Places
{
    /// <summary>
    /// Chooses the next place the player visits, drawing on location data, story start and end
    /// conditions and statistics signals, and keeps the list of places already created.
    /// </summary>
    public class NewPlaceManager : IPlaceManager, IDisposable
    {
        private readonly NewLocationData _newLocationData;
        private readonly StatisticsHappened _statisticsHappened;
        private readonly NewPlaceCreatedListSaver _listSaver;

        /// <summary>
        /// Per-instance selection state; it is not reset anywhere in this class.
        /// </summary>
        private int _lastX;
        private int _currentNamePlace;

        private void OnStatistics(string val, int arg2)
        {
        }

        private void CheckStoryForStartCondition(string condition)
        {
        }

        private void CheckStoryForEndCondition(string condition)
        {
        }

        private void CheckOrdinaryForStartCondition(string condition)
        {
        }

        private void SetPlannedLocations(List<string> locations)
        {
        }
        
        /// <summary>
        /// Public entry point for place choice; as written it always returns null, so callers must
        /// handle a null place.
        /// </summary>
        public string GetNextPlace()
        {
            return null;
        }

        private string GetRandomPlace()
        {
            return null;
        }

        private List<string> GetPermittedLocations()
        {
            return null;
        }

        private string GetRepeatLocation()
        {
            return null;
        }

        /// <summary>
        /// Nothing is released here, so disposing has no effect on the subscriptions or state held
        /// by this manager.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
