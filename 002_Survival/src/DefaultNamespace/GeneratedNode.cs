namespace DefaultNamespace
{
    /// <summary>
    /// An object put on a generated location, with the uid of what it holds.
    /// </summary>
    public class GeneratedNode
    {
        public GeneratedObject Node;
        public string UIDObject;
    }
}
