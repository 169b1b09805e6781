/*
 * A settings asset holding process-slot limits and two timer lists, paid and free. Indexing treats
 * the lists as one, with the paid timers first. GetTimer, Max and StartMax all use that order,
 * while GetCosts and GetTimes return arrays aligned only with the paid timers.
 */
using System;
using System.Linq;
using UnityEngine;
using Zenject;

namespace Survival.Controllers.Windows
{
    [CreateAssetMenu(menuName = "SO/Settings/Processes")]
    public class ProcessesSettings : ScriptableObject
    {
        [Header("Start")] [SerializeField] private int _maxStart;
        [SerializeField] private int _maxFinish;

        [Header("StartIOS")] [SerializeField] private int _maxStartIOS;
        [SerializeField] private int _maxFinishIOS;

        [Header("Premium")] [SerializeField] private int _maxPremium;
        [SerializeField] private int _maxStartPro;

        [Header("Timers")] 
        [SerializeField] private ProcessTimer[] _timers;
        [SerializeField] private ProcessTimer[] _paidTimers;
        
        public int MaxPremium => _maxPremium;
        public int MaxStartPro => _maxStartPro;
        public int MaxStart => _maxStart;
        public int MaxFinish => _maxFinish;

        /// <summary>
        /// With 2 paid and 3 free timers, index 1 returns _paidTimers[1] and index 3 returns
        /// _timers[1]. Index 5 or above, or a negative index, throws.
        /// </summary>
        public ProcessTimer GetTimer(int index)
        {
            if (index < _paidTimers.Length)
            {
                return _paidTimers[index];
            }
            else
            {
                return _timers[index - _paidTimers.Length];
            }
        }

        /// <summary>
        /// result[i] is the cost of the paid timer at GetTimer index i.
        /// </summary>
        public int[] GetCosts()
        {
            int[] result = new int[_paidTimers.Length];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = _paidTimers[i].Cost;
            }
            return result;
        }
        
        /// <summary>
        /// Same alignment as GetCosts, with Time in place of Cost.
        /// </summary>
        public int[] GetTimes()
        {
            int[] result = new int[_paidTimers.Length];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = _paidTimers[i].Time;
            }
            return result;
        }

        [Serializable]
        public class ProcessTimer
        {
            public int Time;
            public int Cost;
        }

        /// <summary>
        /// The process slots at most and their timers (paid first, then free).
        /// </summary>
        public TimerTable Max => new TimerTable(_maxFinish, _paidTimers.Concat(_timers).ToArray());

        /// <summary>
        /// The slots a new player starts with.
        /// </summary>
        public TimerTable StartMax => new TimerTable(_maxStart, _paidTimers.Concat(_timers).ToArray());

        /// <summary>
        /// The paid timers, for as many slots as the player may buy; premium players may buy MaxPremium.
        /// </summary>
        public TimerTable Purchased => new TimerTable(_maxFinish, _paidTimers);

        /// <summary>
        /// Shares the serialized _paidTimers array itself, as Purchased does. Max and StartMax
        /// instead build a new combined array on each access.
        /// </summary>
        public TimerTable PurchasedPremium => new TimerTable(_maxPremium, _paidTimers);

        /// <summary>
        /// A number of process slots with the timer of each.
        /// </summary>
        public class TimerTable
        {
            /// <summary>
            /// Not tied to Timers.Length, so a table may count more or fewer slots than it has
            /// timers.
            /// </summary>
            public readonly int TimersCount;
            public readonly ProcessTimer[] Timers;

            public TimerTable(int count, ProcessTimer[] timers)
            {
                TimersCount = count;
                Timers = timers;
            }
        }
    }
}
