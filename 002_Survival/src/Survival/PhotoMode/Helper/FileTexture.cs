/*
 * Saves textures to timestamped JPG or PNG files, captures the main camera as a sprite, loads an
 * image file back into a sprite through a coroutine, and deletes files. The static save paths
 * encode the texture, build a name with GetFileName and write the bytes; the instance Save records
 * the written path in LastFile.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace Survival.PhotoMode.Helper
{
    public class FileTexture : MonoBehaviour
    {
        #region Save

        private const string _fileFormat = "raft_{0}";

        public static string SaveToJpg(Texture2D texture, string name = "", string path = "")
        {
            var bytes = texture.EncodeToJPG();

            return Save(bytes, ".jpg", name, path);
        }

        public static string SaveToPng(Texture2D texture, string name = "", string path = "")
        {
            var bytes = texture.EncodeToPNG();

            return Save(bytes, ".png", name, path);
        }


        private static string Save(byte[] bytes, string extension, string name = "", string path = "")
        {
            var filename = GetFileName(extension, name, path);
            // FileMode.Create overwrites a file that already has this name.
            using (var stream = new FileStream(filename, FileMode.Create))
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(bytes);
            }

            return filename;
        }

        /// <summary>
        /// Saves the photo as a PNG; false when it can't be written.
        /// </summary>
        public bool Save(Texture2D texture)
        {
            // Only IOException returns false; other exceptions propagate, and on any failure
            // LastFile keeps its previous value.
            try
            {
                LastFile = SaveToPng(texture);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// The file the last photo was saved to.
        /// </summary>
        public string LastFile { get; private set; }

        /// <summary>
        /// Takes the main camera's picture and hands it on as a sprite.
        /// </summary>
        public void Capture(Action<Sprite> onReady)
        {
            var photo = UnityEngine.Camera.main.TakePicture();
            // The sprite covers the whole picture, with its pivot at the center.
            onReady(Sprite.Create(photo, new Rect(0, 0, photo.width, photo.height), new Vector2(0.5f, 0.5f)));
        }

        #endregion Save

        #region Load

        public void LoadImage(string file, Action<Sprite> onLoad)
        {
            // Runs as a coroutine on this component, so it must be on an active object; onLoad is
            // called later, not before this returns.
            StartCoroutine(LoadImages(file, onLoad));
        }

        public static void DeleteFile(string file)
        {
            // File.Delete does nothing when the file does not exist.
            File.Delete(file);
        }

        private static IEnumerator LoadImages(string file, Action<Sprite> onLoad)
        {
            // A local path needs the file scheme for UnityWebRequest.
            file = "file://" + file;
            Texture2D tex;
            // Placeholder only; replaced by the downloaded texture on success.
            tex = new Texture2D(128, 128, TextureFormat.DXT1, false);

            var request = UnityWebRequestTexture.GetTexture(file);

            yield return request.SendWebRequest();

            // On failure the error is logged and onLoad is never called.
            if (request.isNetworkError || request.isHttpError)
            {
                Debug.Log(request.error);
            }
            else
            {
                tex = DownloadHandlerTexture.GetContent(request);
                var sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(.5f, .5f));
                onLoad(sprite);
            }
        }

        #endregion 

        private static string GetFileName(string extension, string name = "", string path = "")
        {
            // Example: name "beach" and path "shots" give shots joined with raft_ plus the
            // timestamp and _beach, then ".png"; hh is a 12-hour hour with no AM/PM marker.
            var filename = string.Format(_fileFormat, DateTime.Now.ToString("dd_MM_yyyy-hh_mm_ss_ffff"));
            if (!String.IsNullOrEmpty(name))
            {
                filename += "_" + name;
            }

            if (!String.IsNullOrEmpty(path))
            {
                // The path is joined with the directory separator of the current platform.
                filename = Path.Combine(path, filename);
            }

            filename += extension;
            return filename;
        }
    }
}
