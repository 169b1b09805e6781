/*
 * Extracts zip archives with DotNetZip synchronously on the calling thread, and separately
 * downloads one archive into persistent data. Extraction with no name list extracts every entry
 * and forwards the library's progress events to the listener set by Listen. With a name list, it
 * reopens the archive once for each found name through ExtractFile and counts it. The download
 * half works only with the two-argument constructor: DownloadArchive starts it, and Update has to
 * be called repeatedly until completion records the archive name in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Ionic.Zip;
using UnityEngine;

namespace AssetBundleLoader.ArchiveManager
{
	public class AwaitArchiveManager : IArchiveExtractor, IArchiveInfoManager
	{
		public int CurrentExtracted { get; private set; }

		public int TotalExtract { get; private set; }

		public void ExtractAll(string archivePath, string extractDirectory)
		{
			this.ExtractFiles(archivePath, null, extractDirectory);
		}

		public void ExtractFiles(string archivePath, string[] fileNames, string extractDirectory)
		{
			using (FileStream fileStream = File.OpenRead(archivePath))
			{
				using (ZipFile zipFile = ZipFile.Read(fileStream))
				{
					// Counts requested names, including names absent from the archive, which are
					// skipped uncounted; three names with one missing end at 2/3.
					this.TotalExtract = ((fileNames == null) ? zipFile.Entries.Count : fileNames.Length);
					this.CurrentExtracted = 0;
					if (fileNames == null)
					{
						Thread.Sleep(500);
						// The handler is removed in finally, so it is detached even when
						// extraction throws.
						zipFile.ExtractProgress += this.ExtractProgress;
						try
						{
							zipFile.ExtractAll(extractDirectory, ExtractExistingFileAction.OverwriteSilently);
						}
						finally
						{
							zipFile.ExtractProgress -= this.ExtractProgress;
						}
					}
					else
					{
						// Names are matched to entries by exact, case-sensitive string comparison.
						List<string> source = zipFile.EntryFileNames.ToList<string>();
						foreach (string fileName in fileNames)
						{
							string entryName = source.Find((string x) => x == fileName);
							if (entryName != null)
							{
								// Opens the archive a second time while the outer stream is still
								// open for reading. The count rises whatever the result, and this
								// branch never notifies the listener.
								bool extracted = this.ExtractFile(archivePath, entryName, extractDirectory);
								this.CurrentExtracted++;
								Debug.Log("Extract file " + entryName + " res: " + extracted.ToString());
							}
						}
					}
				}
			}
		}

		public void Listen(Action<ArchiveExtractState> extractProgressCallback)
		{
			this._extractProgressCallback = extractProgressCallback;
		}

		private void ExtractProgress(object sender, ExtractProgressEventArgs e)
		{
			ZipEntry currentEntry = e.CurrentEntry;
			string entryName = (currentEntry != null) ? currentEntry.FileName : null;
			// On this path CurrentExtracted stays at zero, so the log reads 0/N and the listener
			// gets only the state value, not a count.
			Debug.LogWarning(this.CurrentExtracted.ToString() + "/" + this.TotalExtract.ToString() + " - " + entryName);
			this.ExtractProgressCallback(ArchiveExtractState.ExtractInProgress);
		}

		public bool ExtractFile(string archivePath, string fileName, string extractDirectory)
		{
			bool result;
			using (FileStream fileStream = File.OpenRead(archivePath))
			{
				using (ZipFile zipFile = ZipFile.Read(fileStream))
				{
					// Returns false without touching the disk when no entry has exactly this name.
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
					// Copies the entries into an array before the stream and ZipFile are disposed.
					result = zipFile.ToArray<ZipEntry>();
				}
			}
			return result;
		}

		private Action<ArchiveExtractState> _extractProgressCallback;

		/// <summary>
		/// Only the two-argument constructor sets this field and _saveKey; the download half uses
		/// both.
		/// </summary>
		private readonly string _archiveName;

		private readonly string _saveKey;

		private Old.DownloadHelper _download;

		public AwaitArchiveManager()
		{
		}

		/// <summary>
		/// A manager of one archive of the server, downloaded to the persistent data; its name is
		/// kept under saveKey once it is there.
		/// </summary>
		public AwaitArchiveManager(string archiveName, string saveKey)
		{
			this._archiveName = archiveName;
			this._saveKey = saveKey;
		}

		public float Progress { get; private set; }

		public void DownloadArchive()
		{
			this.Progress = 0f;
			// Fetches from the base asset URL plus the name into persistentDataPath under the same
			// name; the helper is kept so Update can poll it.
			this._download = new Old.DownloadHelper(Constants.BASE_ASSET_BUNDLE_URL + this._archiveName,
				Path.Combine(Application.persistentDataPath, this._archiveName)).DownloadFile();
		}

		/// <summary>
		/// Ticked each frame while the archive downloads.
		/// </summary>
		public void Update()
		{
			// Progress holds 0 for the whole download and jumps to 1 on completion, with no values
			// in between.
			if (this._download == null || !this._download.IsDone)
			{
				return;
			}
			this.Progress = 1f;
			// The name is saved only after IsDone. The helper is disposed and cleared, so later
			// calls return early and PlayerPrefs is written once per download.
			PlayerPrefs.SetString(this._saveKey, this._archiveName);
			this._download.Dispose();
			this._download = null;
		}
	}
}
