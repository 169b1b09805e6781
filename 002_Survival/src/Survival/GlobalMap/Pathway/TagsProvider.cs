using Pathfinding;

namespace Survival.GlobalMap.Pathway
{
    /// <summary>
    /// Lets a map path cross only the nodes of the given tags (a bit mask of tag numbers).
    /// </summary>
    public class TagsProvider : ITraversalProvider
    {
        private readonly int _tags;

        public TagsProvider(int tags)
        {
            _tags = tags;
        }

        public bool CanTraverse(uint tag) => (_tags & (1 << (int)tag)) != 0;
    }
}
