/*
 * Contract for something that removes itself when DestroyMe is called.
 */
namespace Survival.Islands.ResOnIsland
{
    public interface IResDestroyer
    {
        void DestroyMe();
    }
}
