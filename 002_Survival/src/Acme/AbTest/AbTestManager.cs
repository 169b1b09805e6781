/*
 * An empty class with no members or behavior of its own.
 */
namespace Acme.AbTest
{
    public class AbTestManager
    {
    }
}
