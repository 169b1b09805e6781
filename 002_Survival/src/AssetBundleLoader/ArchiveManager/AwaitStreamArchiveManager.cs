/*
 * Extracts zip archives inside a coroutine started through UnityHelper, yielding a frame after
 * each file so the game keeps updating. ExtractFiles returns at once, and the counts and listener
 * callbacks are the only signs of progress. ExtractAll does not take every entry: it passes a
 * fixed name list, so only names found in the archive come out. Listen has to be called before
 * extraction to receive the per-file notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Other;
using UnityEngine;

namespace AssetBundleLoader.ArchiveManager
{
	public partial class AwaitStreamArchiveManager : IArchiveExtractor, IArchiveInfoManager
	{
		public int CurrentExtracted { get; private set; }

		public int TotalExtract { get; private set; }

		public void ExtractAll(string archivePath, string extractDirectory)
		{
			// Always passes the static list, so the null branch of ExtractInCoroutine runs only
			// when a caller passes null to ExtractFiles directly.
			this.ExtractFiles(archivePath, _files.ToArray(), extractDirectory);
		}

		public void ExtractFiles(string archivePath, string[] fileNames, string extractDirectory)
		{
			// Returns before any file is extracted; the archive stays open until the coroutine
			// finishes.
			this._helper.StartCoroutineHelper(this.ExtractInCoroutine(archivePath, fileNames, extractDirectory), -1);
		}

		private IEnumerator ExtractInCoroutine(string archivePath, string[] fileNames, string extractDirectory)
		{
			using (FileStream fileStream = File.OpenRead(archivePath))
			{
				using (ZipFile zipFile = ZipFile.Read(fileStream))
				{
					// Counts requested names, not found ones; twelve names with ten present end at
					// 10/12.
					this.TotalExtract = ((fileNames == null) ? zipFile.Entries.Count : fileNames.Length);
					this.CurrentExtracted = 0;
					if (fileNames == null)
					{
						foreach (ZipEntry zipEntry in zipFile)
						{
							zipEntry.Extract(extractDirectory, ExtractExistingFileAction.OverwriteSilently);
							this.CurrentExtracted++;
							Debug.Log("Extract file " + zipEntry.FileName);
							this.ExtractProgressCallback(ArchiveExtractState.ExtractInProgress);
							// Yields one frame per entry, so extraction spreads over at least as
							// many frames as there are entries.
							yield return null;
						}
						Debug.Log("Extract done!");
					}
					else
					{
						List<string> source = zipFile.EntryFileNames.ToList<string>();
						// Waits two seconds of real time before the first file, whatever
						// Time.timeScale is.
						yield return new WaitForSecondsRealtime(2f);
						foreach (string fileName in fileNames)
						{
							string entryName = source.Find((string x) => x == fileName);
							if (entryName != null)
							{
								// Reopens the archive from disk for each file while the
								// coroutine's own stream stays open.
								bool extracted = this.ExtractFile(archivePath, entryName, extractDirectory);
								this.CurrentExtracted++;
								Debug.Log("Extract file " + entryName + " res: " + extracted.ToString());
								this.ExtractProgressCallback(ArchiveExtractState.ExtractInProgress);
								yield return null;
							}
						}
					}
				}
			}
			yield break;
		}

		public void Listen(Action<ArchiveExtractState> extractProgressCallback)
		{
			this._extractProgressCallback = extractProgressCallback;
		}

		public bool ExtractFile(string archivePath, string fileName, string extractDirectory)
		{
			bool result;
			using (FileStream fileStream = File.OpenRead(archivePath))
			{
				using (ZipFile zipFile = ZipFile.Read(fileStream))
				{
					ZipEntry zipEntry = zipFile.FirstOrDefault((ZipEntry x) => x.FileName == fileName);
					if (zipEntry == null)
					{
						result = false;
					}
					else
					{
						zipEntry.Extract(extractDirectory, ExtractExistingFileAction.OverwriteSilently);
						result = true;
					}
				}
			}
			return result;
		}

		private void ExtractProgressCallback(ArchiveExtractState state)
		{
			Action<ArchiveExtractState> extractProgressCallback = this._extractProgressCallback;
			if (extractProgressCallback == null)
			{
				return;
			}
			extractProgressCallback(state);
		}

		public ZipEntry[] GetEntries(string archivePath)
		{
			ZipEntry[] result;
			using (FileStream fileStream = File.OpenRead(archivePath))
			{
				using (ZipFile zipFile = ZipFile.Read(fileStream))
				{
					result = zipFile.ToArray<ZipEntry>();
				}
			}
			return result;
		}

		private readonly UnityHelper _helper;

		/// <summary>
		/// Entries must match these strings exactly, including folder paths with forward slashes.
		/// </summary>
		private static List<string> _files = new List<string>
		{
			"data",
			"resources.assets",
			"sharedassets0.assets",
			"globalgamemanagers",
			"globalgamemanagers.assets",
			"assets/MaterialBundle/materialbundle.unity3d",
			"assets/SpriteBundle/spritebundle.unity3d",
			"assets/PlayerCharacterDecals/spritebundle.unity3d",
			"UnityPlayer.exe",
			"baselib_usersdll.dll",
			"playerdata.xml",
			"unity_player.exe"
		};

		private Action<ArchiveExtractState> _extractProgressCallback;
	}
}
