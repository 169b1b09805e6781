/*
 * Camera controller kinds; Sphere, with value 0, is the only one.
 */
namespace Survival.PhotoMode.Camera.Controllers
{
    public enum CameraControllers
    {
        Sphere,
    }
}
