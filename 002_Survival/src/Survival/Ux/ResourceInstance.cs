namespace Survival.Ux
{
    /// <summary>
    /// Not marked Serializable, so Unity will not show or save it in the inspector.
    /// </summary>
    public class ResourceInstance
    {
        public string Instance;
        public string Resource;
        public float Time;
        public int Health;
    }
}
