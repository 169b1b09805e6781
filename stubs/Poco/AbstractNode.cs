// Stands in for the Poco UI automation SDK's AbstractNode (a node of the dumped UI hierarchy);
// the game only names it in its IDumper interface.
namespace Poco
{
    public class AbstractNode
    {
    }
}
