using UnityEngine;

namespace Survival.PhotoMode.Helper
{
    public static class CameraExtensions
    {
        /// <summary>
        /// Renders the camera once into a texture of its pixel size and returns a new Texture2D the
        /// caller owns; the camera's target and the active render texture are put back afterwards.
        /// </summary>
        public static Texture2D TakePicture(this UnityEngine.Camera camera)
        {
            var width = camera.pixelWidth;
            var height = camera.pixelHeight;
            var target = new RenderTexture(width, height, 24);
            var previousTarget = camera.targetTexture;
            var previousActive = RenderTexture.active;

            camera.targetTexture = target;
            camera.Render();
            RenderTexture.active = target;

            var photo = new Texture2D(width, height, TextureFormat.RGB24, false);
            photo.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            photo.Apply();

            camera.targetTexture = previousTarget;
            RenderTexture.active = previousActive;
            Object.Destroy(target);
            return photo;
        }
    }
}
