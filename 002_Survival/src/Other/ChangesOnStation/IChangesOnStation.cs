/*
 * Contract whose single Change method takes a float percent.
 */
namespace Other.ChangesOnStation
{
    public interface IChangesOnStation
    {
        void Change(float percent);
    }
}
