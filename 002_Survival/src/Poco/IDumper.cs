/*
 * Contract for dumping a node hierarchy into dictionaries, optionally visible nodes only, and for
 * reporting the port size.
 */
using System.Collections.Generic;

namespace Poco
{
    public interface IDumper
    {
        AbstractNode getRoot();
        Dictionary<string, object> dumpHierarchy();
        Dictionary<string, object> dumpHierarchy(bool onlyVisibleNode);
        List<float> getPortSize();
    }
}
