/*
 * Downloads an archive inside a coroutine and then unzips it into an output folder. While
 * downloading, it reports progress to the callback every frame. Once the download ends, the
 * downloaded bytes are written to disk at bundlePath, ZipFile.Read opens that file, and each entry
 * is extracted into the output folder, one entry per frame. Before extraction, IsInsideFolder
 * checks every entry name, and entries that resolve outside the output folder are skipped. The
 * callback's first argument is false while work is in progress and true once, either on a download
 * error or after extraction succeeds.
 */
using System;
using System.Collections;
using System.IO;
using Ionic.Zip;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace AssetBundleLoader.ArchiveManager
{
    public partial class AwaitStreamArchiveManager : IArchiveExtractor, IArchiveInfoManager
    {
        public IEnumerator Extract(string bundlePath, string outputFolder, Action<bool, int, string> callback = null, Action<bool, int, string> iosActionCallback = null)
        {
            //Since the zip file path is http you need to download it in stream
            string url = bundlePath;
            UnityWebRequest www = UnityWebRequest.Get(url);
            Debug.Log("Started loading " + Time.time);

            float progress = 0;

            //Start download zip file
            var an = www.SendWebRequest();

            //Each frame until bundle is downloaded
            while (!an.isDone)
            {
                yield return null;

                //if download canceled exit loop
                if (www.isNetworkError || www.isHttpError)
                {
                    break;
                }

                //if download is not finished progress value is 99%
                progress = an.progress >= 0.9f ? 0.99f : an.progress;

                Debug.Log("Downloading bundle in " + (progress / 0.99f * 100) + "% time " + Time.time);

                if (callback != null)
                {
                    // An exception from the callback during download is logged and swallowed, so a
                    // faulty listener does not end the download loop.
                    try
                    {
                        callback(false, (int)(progress / 0.99f * 100), "");
                    }
                    catch (Exception e)
                    {
                        Debug.Log("Exception on callback " + e.Message);
                    }
                }
            }

            // The error is checked again after the loop because the break above leaves on error
            // and an error can also appear on the frame the request completes.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log("Error downloading bundle " + www.error);
                if (callback != null)
                    callback(true, (int)(progress / 0.99f * 100), www.error);
            }

            else
            {
                Debug.Log("Start UnZip bundle in " + (progress / 0.99f * 100) + "% time " + Time.time);
                if (callback != null)
                    callback(false, (int)(progress * 100), "Writing to disk");

                //Write file to disk
                yield return null;
                // The downloaded bytes are saved to bundlePath, and ZipFile.Read below opens the
                // archive from that same path.
                File.WriteAllBytes(bundlePath, www.downloadHandler.data);

                //Create stream to read zip file
                //bytes array
                byte[] data = File.ReadAllBytes(bundlePath);

                //Memory
                var stream = new MemoryStream(data);

                //Zip reader
                ZipFile zip = new ZipFile();

                zip.StatusMessageTextWriter = System.Console.Out;

                zip = ZipFile.Read(bundlePath);

                stream.Close();

                yield return null;


                // Extraction progress is (i+1)/(count+1): with 3 entries the callback gets 25, 50
                // and 75, and the final success call sends 0 with the finished flag true.
                for (int i = 0; i < zip.EntryFileNames.Count; i++)
                {
                    progress = (float)(i + 1) / (zip.EntryFileNames.Count + 1);
                    Debug.Log("UnZipping bundle in " + progress * 100 + "%");


                    if (callback != null)
                        callback(false, (int)(progress * 100), "Unzipping " + progress * 100 + "%");

                    // ElementAt walks the entry-name collection in its enumeration order, so i
                    // picks the i-th name.
                    var e = System.Linq.Enumerable.ElementAt(zip.EntryFileNames, i);

                    var entry = zip[e];

                    // Each skipped entry still costs one frame and does not stop the remaining
                    // entries.
                    if (!IsInsideFolder(outputFolder, entry.FileName))
                    {
                        Debug.Log("Skipping zip entry outside output folder: " + entry.FileName);
                        yield return null;
                        continue;
                    }

                    // Any existing file at the entry's target is deleted first, so the extracted
                    // entry replaces it.
                    if (File.Exists(outputFolder + "/" + entry.FileName))
                    {
                        FileInfo fileInfo = new FileInfo(outputFolder + "/" + entry.FileName);
                        fileInfo.Delete();
                    }

                    entry.Extract(outputFolder);

                    // Yielding after each entry spreads extraction across frames.
                    yield return null;
                }

                Debug.Log("UnZip success!");

                if (callback != null)
                    callback(true, 0, "Succesfully extracted");
            }

            // Unity treats a yielded bool as a wait of one frame, so the coroutine ends on the
            // next frame.
            yield return www.downloadHandler.isDone;
        }

        /// <summary>
        /// Returns true only when entryName, resolved against the folder, stays inside it. An empty
        /// or null folder means the current directory. The trailing separator keeps "/out" from
        /// matching "/outside/x". "../x" resolves above root and gives false. Comparison is
        /// ordinal, so case differences count. A path that cannot be resolved makes Path throw, and
        /// the entry is treated as outside.
        /// </summary>
        private static bool IsInsideFolder(string folder, string entryName)
        {
            try
            {
                var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    root += Path.DirectorySeparatorChar;
                var target = Path.GetFullPath(Path.Combine(root, entryName));
                return target.StartsWith(root, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
