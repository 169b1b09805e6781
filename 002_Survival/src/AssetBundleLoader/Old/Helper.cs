/*
 * Moves every file under source into the same relative folder under target, replacing files that
 * already exist, and then deletes the source tree.
 */
using System;
using System.Linq;
using System.IO;
using UnityEngine;

namespace AssetBundleLoader.Old
{
    public class Helper
    {
        public static void MoveDirectory(string source, string target)
        {
            // Trailing slashes are trimmed so the prefix replacement below lines up.
            var sourcePath = source.TrimEnd('\\', '/');
            var targetPath = target.TrimEnd('\\', '/');
            
            var files = Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories)
                .GroupBy(Path.GetDirectoryName);
            foreach (var folder in files)
            {
                // Replace swaps each occurrence of the source path within the folder path.
                var targetFolder = folder.Key.Replace(sourcePath, targetPath);
                Directory.CreateDirectory(targetFolder);
                foreach (var file in folder)
                {
                    var targetFile = Path.Combine(targetFolder, Path.GetFileName(file));
                    if (File.Exists(targetFile)) File.Delete(targetFile);
                    // If the move throws, the file is copied instead; the recursive delete at the
                    // end then removes the source either way.
                    try
                    {
                        File.Move(file, targetFile);
                    }
                    catch (Exception e)
                    {
                        File.Copy(file, targetFile);
                    }
                }
            }
            // Empty source subfolders are never recreated, because only folders that hold files
            // are grouped.
            Directory.Delete(source, true);
        }
    }
}
