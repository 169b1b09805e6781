/*
 * Chooses which new place to create next and keeps the state of that choice in a saved list.
 * Statistics events, heard between Initialize and Dispose, act as conditions that plan story
 * locations, mark stories completed for ever and permit ordinary locations. GetNextPlace serves
 * planned story entries first and in order, else repeats the last ordinary location by its chance,
 * else picks a random permitted one, and records the result before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Places.NewPlaces.Data;
using Data.Location.Places.NewPlaces.Manager;
using Statistics.Signals;
using Zenject;

namespace DefaultNamespace.Places
{
    public class NewPlaceManager : IPlaceManager, IInitializable, IDisposable
    {
        private readonly NewLocationData _newLocationData;
        private readonly StatisticsHappened _statisticsHappened;
        private readonly NewPlaceCreatedListSaver _listSaver;
        private readonly Stories.Signals.StoriesSignals.Story _storySignals;

        private int _lastX;
        private int _currentNamePlace;

        public void Initialize()
        {
            _statisticsHappened.AddListener(OnStatistics);
        }

        /// <summary>
        /// A statistics event names a condition: it may start or end story locations and permit
        /// ordinary ones.
        /// </summary>
        private void OnStatistics(string val, int arg2)
        {
            // Start is checked before end, so a story whose start and end conditions are the same
            // event is planned, then at once unplanned and marked completed for ever.
            CheckStoryForStartCondition(val);
            CheckStoryForEndCondition(val);
            CheckOrdinaryForStartCondition(val);
        }

        /// <summary>
        /// A story location that isn't completed for ever is planned RepeatCount times, and its story
        /// starts (the story of the same uid is told).
        /// </summary>
        private void CheckStoryForStartCondition(string condition)
        {
            var save = _listSaver.Value;
            foreach (var story in _newLocationData.GetStoryWithStartCondition(condition))
            {
                // The Planned check keeps a second start event from planning a story again while
                // copies of it are still waiting.
                if (save.StoryForeverCompleted.Contains(story.Uid) || save.Planned.Contains(story.Uid))
                    continue;
                var count = save.StoryCount.Find(x => x.Uid == story.Uid);
                if (count == null)
                    save.StoryCount.Add(count = new StoryLocationSaveCountValue { Uid = story.Uid });
                // Index counts the story's starts: the first start adds an entry and raises it to
                // 1, and the change reaches disk through the Save in SetPlannedLocations.
                count.Index++;
                // Math.Max makes at least one entry: RepeatCount 3 appends the uid three times,
                // while 0 or a negative count still appends it once.
                SetPlannedLocations(Enumerable.Repeat(story.Uid, Math.Max(1, story.RepeatCount)).ToList());
                _storySignals.Start.Fire(story.Uid);
            }
        }

        private void CheckStoryForEndCondition(string condition)
        {
            var save = _listSaver.Value;
            foreach (var story in _newLocationData.GetStoryWithEndCondition(condition))
            {
                // RemoveAll drops every waiting copy, so a story planned three times and served
                // once loses its two remaining entries.
                save.Planned.RemoveAll(x => x == story.Uid);
                if (!save.StoryForeverCompleted.Contains(story.Uid))
                    save.StoryForeverCompleted.Add(story.Uid);
            }
            _listSaver.Save();
        }

        private void CheckOrdinaryForStartCondition(string condition)
        {
            var save = _listSaver.Value;
            foreach (var uid in _newLocationData.GetOrdinaryLocationsWithCondition(condition))
                if (!save.OrdinaryPermitted.Contains(uid))
                    save.OrdinaryPermitted.Add(uid);
            _listSaver.Save();
        }

        private void SetPlannedLocations(List<string> locations)
        {
            _listSaver.Value.Planned.AddRange(locations);
            _listSaver.Save();
        }
        
        /// <summary>
        /// Public entry point for place choice: a planned (story) location first, else the last
        /// location again by its repeat chance, else a random permitted one; null when none is
        /// permitted.
        /// </summary>
        public string GetNextPlace()
        {
            var save = _listSaver.Value;
            string place;
            if (save.Planned.Count > 0)
            {
                // Planned is a queue taken from the front, so a story planned three times is
                // served on three calls in a row once the entries queued before it are used.
                place = save.Planned[0];
                save.Planned.RemoveAt(0);
                save.PlannedCreated.Add(place);
            }
            else
            {
                place = GetRepeatLocation() ?? GetRandomPlace();
                if (place != null && !save.OrdinaryAlreadyCreated.Contains(place))
                    save.OrdinaryAlreadyCreated.Add(place);
            }

            // With no place found, nothing is saved and LastLocation keeps its old value.
            if (place != null)
            {
                save.LastLocation = place;
                save.CountCreated++;
                _listSaver.Save();
            }
            return place;
        }

        private string GetRandomPlace()
        {
            return _newLocationData.GetRandomLocation(GetPermittedLocations());
        }

        /// <summary>
        /// Ordinary locations without a condition, and those whose condition has happened.
        /// </summary>
        private List<string> GetPermittedLocations()
        {
            // A null or empty Condition counts as unconditional; Distinct removes uids that are
            // both unconditional and permitted by an event.
            return _newLocationData.GetAllOrdinary().Where(x => string.IsNullOrEmpty(x.Condition)).Select(x => x.Uid)
                .Concat(_listSaver.Value.OrdinaryPermitted).Distinct().ToList();
        }

        private string GetRepeatLocation()
        {
            var last = _listSaver.Value.LastLocation;
            if (string.IsNullOrEmpty(last) || _newLocationData.GetTypeLocation(last) == NewLocationsType.Story)
                return null;
            // Range with ints returns 0 to 99, so a repeat chance of 30 repeats the last location
            // about 30 times in 100, while 0 never repeats it and 100 always does.
            return UnityEngine.Random.Range(0, 100) < _newLocationData.GetRepeatChance(last) ? last : null;
        }

        public void Dispose()
        {
            _statisticsHappened.RemoveListener(OnStatistics);
        }
    }
}
