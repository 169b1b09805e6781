namespace Survival.Ux
{
    /// <summary>
    /// Not marked Serializable, so Unity will not show or save it in the inspector.
    /// </summary>
    public class ResourceInstance
    {
        public ResourcesId Instance;
        public string Resource;
        public float Time;
        public int Health;

        /// <summary>
        /// The spot's uid and the harvests it has left.
        /// </summary>
        public string Uid;
        public int Counter;
    }
}
