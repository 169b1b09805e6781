/*
 * Holds the map event settings and two curves that turn a seeded roll into an event's length or an
 * item amount. Each roll first advances one shared seed by 3, so results depend on the order of
 * calls.
 */
using System.Linq;
using Survival.Map.Model;
using Things.Models;
using UnityEngine;

namespace Survival.MapEvents
{
    [CreateAssetMenu(fileName = "MapEvents", menuName = "Configs/MapEvents")]
    public class LocationEventsSetting : ScriptableObject
    {
        [SerializeField] private EventSetting[] _events;
        [SerializeField] private AnimationCurve _itemRandomSpawn;
        [SerializeField] private AnimationCurve _timeRandomSpawn;
        
        private int _seedValue;
        
        private int _seed
        {
            get => _seedValue;
            // Wraps the seed to 0 once it would reach 38000.
            set => _seedValue = value < 38000 ? value : 0;
        }
        
        public EventSetting Get(string uid)
        {
            return _events.FirstOrDefault(f => f.Uid == uid);
        }

        public int GetRandomEventTime()
        {
            _seed += 3;
            // The roll divided by 100 picks a point on the curve. A curve value of 0.5 gives 0.5 *
            // 180 + 60 = 150 seconds.
            return (int)((_timeRandomSpawn.Evaluate(_seed.ToRandom().Next(0, 100) / 100f) * 180) + 60);
        }

        public int GetRandomItemAmount()
        {
            _seed += 3;
            int value = (int)(_itemRandomSpawn.Evaluate(_seed.ToRandom().Next(0, 100) / 100f) * 10000);
            
            Debug.Log(">> value " + value);
            
            // A zero amount is raised to 1.
            return value != 0 ? value : 1;
        }
    }
}
