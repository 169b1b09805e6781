/*
 * Records, for each tutorial run name, which path and component was clicked for each step, and
 * persists these records through the data service under one key. StartTutorialSteps makes a name
 * current and seeds its list from the registered step groups. OnComponentClicked then updates or
 * appends entries for the current name. Save merges the current name's list into the stored
 * collection, replacing an entry with the same name. Load rebuilds the per-name dictionary from
 * storage and sets the current name from the world's room marker, and Clear erases the stored
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.AbTest;
using Acme.Analytics;
using Acme.Cloud.DataService.Interfaces;
using Adrvertise;
using InteractableInterface;
using Observer;
using Observer.Interfaces;
using Quests;
using UnityEngine;

namespace InteractableTutorial
{
    public class InteractableTutorialAnalyticManager
    {
        private const string _dataKey = "Interactable.Tutorial.Analytic";
        private readonly AnalyticsManager _analyticsManager;
        private readonly IDataService _dataService;
        private readonly ObserverManager _observerManager;
        private readonly AbTestManager _abTest;
        private readonly AnalyticsRaft _analyticsRaft;
        private List<string> _stepsSaved = new List<string>();
        /// <summary>
        /// Keyed by run name. Each value starts with one Step per main step of that run.
        /// </summary>
        private Dictionary<string, List<Step>> _data = new Dictionary<string, List<Step>>();
        private string _current;
        private IObserverLite<Select> _componentClicked;

        public void Dispose()
        {
            _componentClicked.Update -= OnComponentClicked;

            Save();
        }

        private void Save()
        {
            // A current name with no recorded list is still saved, with an empty step list.
            CurrentSteps newData = new CurrentSteps
            {
                Name = _current,
                List = _data.TryGetValue(_current, out var steps) ? steps : new List<Step>()
            };

            // A missing stored value starts a fresh container, and a missing inner list is
            // created, so the merge below always has a list to search.
            Loaded<CurrentSteps> loaded =
                _dataService.Load<Loaded<CurrentSteps>>(_dataKey) ?? new Loaded<CurrentSteps>();
            loaded.List ??= new List<CurrentSteps>();
            // Entries are matched by exact name. An existing entry for the current name is
            // overwritten, and otherwise the new one is appended, so repeated saves of one name
            // add no duplicates.
            int index = loaded.List.FindIndex(e => e.Name.Equals(_current));
            if (index == -1)
                loaded.List.Add(newData);
            else
                loaded.List[index] = newData;


            _dataService.Save(_dataKey, loaded);
        }

        private void SaveStep(string name)
        {
            // Each name enters _stepsSaved once, and repeated calls leave the list unchanged.
            if (_stepsSaved.Contains(name))
                return;
            
            _stepsSaved.Add(name);
        }

        private void Load()
        {
            // For example, a marker value of 3 makes the current name "Room 3".
            _current = $"Room {World.TotalLayerRoomMarker}";
            Loaded<CurrentSteps> loaded = _dataService.Load<Loaded<CurrentSteps>>(_dataKey);
            if (loaded == null)
                return;

            // Replaces the in-memory dictionary with the stored one. ToDictionary throws if two
            // stored entries share a name.
            _data = loaded.List.ToDictionary(step => step.Name, step => step.List);
        }

        public void Clear()
        {
            _dataService.Save<Loaded<CurrentSteps>>(_dataKey, null);
        }

        public void StartTutorialSteps(string name, List<SelectSteps> list)
        {
            _current = name;
            // Overwrites any earlier record for the same name, so a restarted run begins from
            // fresh entries.
            _data[name] = GetSteps(list);
        }

        private void OnComponentClicked(Select select)
        {
            // Clicks are ignored until the current name has a list.
            if (!_data.TryGetValue(_current, out var current))
                return;
            
            // Matching is by path. A click on a path already listed replaces its component uid,
            // and a new path is appended with D set to false.
            Step contains = current.FirstOrDefault(f => f.P.Equals(select.Path));
            if (contains != null)
                contains.C = select.ComponentUid;
            else
                current.Add(new Step
                {
                    P = select.Path,
                    C = select.ComponentUid,
                    D = false
                });
        }

        private List<Step> GetSteps(List<SelectSteps> list)
        {
            // Flattens every group's main steps into one list in group order, each entry taking
            // its main step's path and component uid. For groups with 2 and 1 main steps, the
            // result has 3 entries.
            return list.SelectMany(step => step.MainSteps.Select(mainStep => new Step
                {
                    P = mainStep.Path,
                    C = mainStep.ComponentUid
                }))
                .ToList();
        }

        private string ToKey(string name)
        {
            // Drops every space, so "Room 3" becomes "Room3".
            return name.Replace(" ", "");
        }

        [Serializable]
        private class Step
        {
            public string P;
            public string C;
            public bool D;

            /// <summary>
            /// Two steps are equal when their P and C values match, with null matching only null. D
            /// is not compared.
            /// </summary>
            public override bool Equals(object obj) =>
                obj is Step other
                && (P?.Equals(other.P) ?? other.P == null)
                && (C?.Equals(other.C) ?? other.C == null);
        }

        [Serializable]
        private class Loaded<T>
        {
            public List<T> List;
        }

        private class CurrentSteps
        {
            public string Name;
            public List<Step> List;
        }

        private string NameToAnalytic(string name)
        {
            // Popup-close names get a fixed prefix with the whole name appended.
            if (name.Contains("cross-close-TutorialWindow"))
                return $"early_dungeon_tutorialpopup_{name}";
            
            const string key = "Room ";
            if (!name.Contains(key))
                return "";
            

            // Strips the first five characters, the length of "Room ", and parses the rest. "Room
            // 3" gives 3, so StepToAnalytic receives 2 and returns early_dungeon_click_hero1_2. A
            // remainder that does not parse maps to 10.
            var indexStr = name.Remove(0, key.Length);
            var isIndex = Int32.TryParse(indexStr, out var index);
            return StepToAnalytic(isIndex ? index - 1 : 10);
        }

        private string StepToAnalytic(int index)
        {
            // Indices 0 to 7 have named events. Any other index, including the 10 used for
            // unparsable names and the -1 that "Room 0" yields, gets the template event.
            return index switch
            {
                0 => "early_dungeon_click_key",
                1 => "early_dungeon_click_hero1_1",
                2 => "early_dungeon_click_hero1_2",
                3 => "early_dungeon_click_shot_boss",
                4 => "early_dungeon_click_hero2",
                5 => "early_dungeon_click_shot_hero2",
                6 => "early_dungeon_click_hero3",
                7 => "early_dungeon_click_gacha",
                _ => "xxx_template_event",
            };
        }
    }
}
