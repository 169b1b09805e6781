using Things.Models;
using UnityEngine;

namespace Survival.Models
{
    [CreateAssetMenu]
    public class StartIngridients : ScriptableObject
    {
        [SerializeField] private Ingredient[] _belt;
        [SerializeField] private Ingredient[] _backpack;
        [SerializeField] private int _startDublons;
        [SerializeField] private int _startWatch;
        /// <summary>
        /// Despite the name, this holds ticks. 10,000,000 ticks per second × 4320 gives
        /// 43,200,000,000 ticks, or 72 minutes, which needs a long.
        /// </summary>
        [SerializeField] private long _secondsForBrokeCorpse = System.TimeSpan.TicksPerSecond * 3 * 24 * 60;

        public Ingredient[] Belt => _belt;
        public Ingredient[] Backpack => _backpack;
        public int StartDublons => _startDublons;
        public int StartWatch => _startWatch;
        public long TicksForBrokeCorpse => _secondsForBrokeCorpse;

        /// <summary>
        /// Where the last game stood: its scene, the player's place, a sandbox or not, whether it is the
        /// first start, and the player.
        /// </summary>
        public string LastScene;
        public Vector3 LastPosition;
        public bool Sandbox;
        public bool IsFirstStart;
        public Save.Models.PlayerJson PlayerJson;

        /// <summary>
        /// The time a corpse's break-up is counted in, in ticks: now.
        /// </summary>
        public long BreakUpTime() => System.DateTime.UtcNow.Ticks;
    }
}
