namespace Survival.Windows.Panels
{
    /// <summary>
    /// The base of the managers of upgradable stations; a manager listens to its view while its
    /// panel is open and unlistens when it closes.
    /// </summary>
    public abstract class BaseStationUpgradableManager
    {
        public virtual void Listen()
        {
        }

        public virtual void Unlisten()
        {
        }

        /// <summary>
        /// The station kind the manager serves (its view's).
        /// </summary>
        public string Type { get; set; }

        [Zenject.Inject] private Containers.Controllers.ContainersProxy _proxy;
        [Zenject.Inject] private Spreadsheets.Time.BaseTimeProvider _time;
        [Zenject.Inject] private SubscriptionManager _counters;

        /// <summary>
        /// The station's three building places; a bought one is at work in the construction room.
        /// </summary>
        protected Containers.Models.Cell[] Cells => _proxy.Buildings;

        protected int Count() => System.Array.FindAll(Cells, _proxy.Construct.Allocated.Contains).Length;

        /// <summary>
        /// A job ended: what it made goes among what the station collected.
        /// </summary>
        protected void OnComplete() => _proxy.Default.TryCollectCompleted(_time);

        /// <summary>
        /// A job's state: 1 at work, its start (ms) and its time (seconds).
        /// </summary>
        protected (long Condition, long Timestamp, long Duration) GetCell(Containers.Models.ProcessingItem job) =>
            (job.Item == null ? 0 : 1, job.Timestamp, job.Duration);

        /// <summary>
        /// Whether a video sped up each place (the counters the speed-up refreshes).
        /// </summary>
        protected BaseStationUpgradableManager View => this;
        public SubscriptionManager.Counter SpeedUpVideo1_Key => _counters.Find("SpeedUp.Key.0");
        public SubscriptionManager.Counter SpeedUpVideo2_Key => _counters.Find("SpeedUp.Key.1");
        public SubscriptionManager.Counter SpeedUpVideo3_Key => _counters.Find("SpeedUp.Key.2");

        /// <summary>
        /// Stacks by uid; the empty stack is none.
        /// </summary>
        protected readonly Stacks _items = new Stacks();
        protected Survival.Models.LongEntry _itemForRemove;

        public class Stacks
        {
            public readonly Consts Const = new Consts();

            public Survival.Models.LongEntry Find(string uid) => new Survival.Models.LongEntry { Item = uid, Count = 1 };

            public class Consts
            {
                public readonly Survival.Models.LongEntry EMPTY = null;
            }
        }
    }
}
