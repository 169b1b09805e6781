/*
 * Names the four directions a hint shown at a point can face.
 */
namespace Survival.Views.HintStatus.Types
{
    public enum HintDirection
    {
        Under,
        Above,
        Left,
        Right
    }
}
