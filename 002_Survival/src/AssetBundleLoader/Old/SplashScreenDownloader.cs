/*
 * Runs the splash-screen download of asset bundles. It checks connectivity, fetches the remote
 * manifest, works out how many bytes are missing locally, prompts before downloading, and then
 * fetches each bundle to a file. StartDownload is the entry point. CheckConnection either starts
 * DownloadBundles or reopens the no-internet popup, and DownloadBundles chains GetManifest,
 * CheckDownloadSize, CheckStartDownload and the per-bundle downloads in one coroutine. The fields
 * hold state shared across these coroutines: the manifest, the sorted bundle list, byte counts and
 * the finished-bundle counter used for progress and analytics. The loading views finish by loading
 * the "Scene" level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Acme.Analytics;
using Acme.Cloud.DataService.Interfaces;
using Acme.Localization.Controllers;
using Acme.Market;
using Acme.Platform;
using GoogleMobileAds.Api;
using LoadLevelManager;
using Survival;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;

namespace AssetBundleLoader.Old
{
	public partial class SplashScreenDownloader : MonoBehaviour
	{
		/// <summary>
		/// Length in seconds of the loading-bar pauses: ShowProgress waits this long after reaching
		/// 100, and ShowLoading counts _loadingPause up to it.
		/// </summary>
		public const float Pause = 1f;

		/// <summary>
		/// Settings key of the dictionary that maps each bundle name to the JSON last saved for it;
		/// SaveBundle reads the dictionary under the same text.
		/// </summary>
		private const string BUNDLE_DATA_KEY = "AssetBundles.Key";

		private const string DOWNLOAD_EVENT_NAME = "res.download";

		private const string NO_INTERNET_EVENT_NAME = "res.internet.need";

		private const string NORMAL_INTERNET_EVENT_NAME = "res.internet.done";

		private const string DOWNLOAD_FAILED_EVENT_NAME = "res.download.failed";

		private const string DOWNLOAD_PAUSED_EVENT_NAME = "res.download.paused";

		private const string DOWNLOAD_RESUME_EVENT_NAME = "res.download.resume";

		private const string INTERNET_ATTEMPT_EVENT_NAME = "res.download.attempt";

		private const string NO_MEMORY_EVENT_NAME = "res.memory.need";

		private const int EVENT_STEPS = 11;

		/// <summary>
		/// Number of 0.3-second polls in CheckStartDownload after which the download prompt opens
		/// even without connectivity.
		/// </summary>
		private const int CHECK_COUNT = 3;

		/// <summary>
		/// Seconds of real time CheckConnection waits before its first connectivity test; WAITING
		/// is the scaled-time wait before its second.
		/// </summary>
		private const float CHECK_PERIOD = 2f;

		private const float WAITING = 10f;

		private const int TIMEOUT = 60;

		public static Action OnDownload;

		[SerializeField]
		private UIPopupWindow1Button _noInternet;

		[SerializeField]
		private UIPopupWindow1Button _alert;

		[SerializeField]
		private Text _downloadedText;

		[SerializeField]
		private Text _progressText;

		[SerializeField]
		private Text _percentText;

		[SerializeField]
		private Slider _progressBar;

		[SerializeField]
		private ProgressTexts _progressTexts;

		[SerializeField]
		private GameObject _loading;

		[SerializeField]
		private UnityEngine.UI.Image _blackScreen;

		[SerializeField]
		[Inject]
		private IDataService _dataService;

		[Inject]
		private LocalizationManager _localization;

		[Inject]
		private LevelManager _levelManager;

		[Inject]
		private AnalyticsManager _analytics;

		[Inject]
		private MarketController _marketController;

		/// <summary>
		/// Byte count shown as the downloaded amount; CheckConnection subtracts from it the size of
		/// every bundle already held locally.
		/// </summary>
		private int _currentDownloadSize;

		/// <summary>
		/// Size of the bundles still to download: a sum of megabytes inside CheckDownloadSize,
		/// bytes after it, and zero when the limit may be passed.
		/// </summary>
		private int _downloadSize;

		private BundleJsonList _currentBundleJsonList;

		private BundleDataList _currentBundleDataList;

		private UnityWebRequest _currentUWR;

		private Coroutine _showProgressCoroutine;

		private AssetBundleManifest _currentManifest;

		private List<BundleData> _bundles;

		private float _loadingPause;

		/// <summary>
		/// Poll counter for CheckStartDownload; only OpenNoInternetWindowPopup resets it, so polls
		/// from earlier rounds count toward CHECK_COUNT.
		/// </summary>
		private int _currentChecking;

		private bool _isMessageSend;

		private int _checkInternetEventCount;

		private int _noInternetEventCount;

		private int _downloaded;

		private string _prevLocalizationKey;

		/// <summary>
		/// One flag per SendPercentEvent slot, so each slot's event is sent once; the array is
		/// created once and kept across later StartDownload calls.
		/// </summary>
		private bool[] _isSendEvents;

		private void OnDestroy()
		{
			// Coroutines stop before the bundles are unloaded, so no download or save keeps
			// running against unloaded data.
			base.StopAllCoroutines();
			this.UnloadBundle(null);
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			MonoBehaviour.print(string.Format("[Bundle] pauseStatus: {0}", pauseStatus));
		}

		public void StartDownload(bool reset)
		{
			if (this._isSendEvents == null)
			{
				// Twelve slots cover every index SendPercentEvent computes, since 100 / 9.5
				// truncates to 10.
				this._isSendEvents = new bool[12];
			}
			this._checkInternetEventCount = (this._noInternetEventCount = 0);
			// Without internet the popup opens first, and its retry handler starts CheckConnection
			// later.
			if (!Global.HasInternet)
			{
				this.OpenNoInternetWindowPopup();
				return;
			}
			this.CheckInternetConnection();
		}

		private void SendMessageLoadingComplete()
		{
			this.SaveAllBundles();
			this._isMessageSend = true;
		}

		private void DownloadBundles()
		{
			LogSplashScreenDownload logSplashScreenDownload = new LogSplashScreenDownload();
			logSplashScreenDownload.Platform = Global.PlatformName;
			logSplashScreenDownload.EventHash = Global.EventHash;
			this._analytics.AddLogEvent(logSplashScreenDownload);
			// Each download run clears the cache and local bundle files first, then resets the
			// loading pause and the finished-bundle counter that the views and events read.
			this.ClearCache();
			this._loadingPause = 0f;
			this._downloaded = 0;
			this._prevLocalizationKey = this._localization.Language.ToString();
			DatabaseLogs.LogRealm("Assetbundles.DownloadBundles");
			base.StartCoroutine(this.DownloadAssetBundles());
		}

		private IEnumerator DownloadAssetBundles()
		{
			Debug.print("[Bundle] START!");
			Debug.print("[Bundle] GET MANIFEST");
			yield return this.GetManifest();
			Debug.print("[Bundle] CHECK DOWNLOAD SIZE");
			yield return this.CheckDownloadSize();
			Debug.print("[Bundle] CHECK START DOWNLOAD");
			yield return this.CheckStartDownload();
			Debug.print("[Bundle] DOWNLOAD");
			this._downloaded = 0;
			this._bundles = this.GetBundleList();
			// Orders bundles by the decimal text of their name hash compared ordinally, with a
			// null name counting as 0; for hashes 10 and 9, "10" sorts before "9".
			this._bundles.Sort(delegate(BundleData x, BundleData y)
			{
				string xName;
				string yName;
				return string.Compare((((xName = x.Name) != null) ? xName.GetHashCode() : 0).ToString(CultureInfo.InvariantCulture), (((yName = y.Name) != null) ? yName.GetHashCode() : 0).ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal);
			});
			this.SortRecursively(this._bundles);
			// Reverse flips the order SortRecursively produced, so the front of that list is
			// downloaded last.
			this._bundles.Reverse();
			foreach (BundleData bundle in this._bundles)
			{
				// Bundles download one after another; a failure only sets _failed, and the loop
				// still moves on to the next bundle.
				yield return this.DownloadAssetBundle(bundle, false);
				this._downloaded++;
				// Progress in whole percent of bundles finished: 3 of 4 gives 300 / 4 = 75.
				this._onProgress?.Invoke(this._downloaded * 100 / this._bundles.Count);
			}
			yield return null;
			this._onDownloaded?.Invoke();
			// Reports 1 when any bundle failed and 3 otherwise.
			this._onResult?.Invoke(this._failed ? 1 : 3);
			if (BundleData.EnableLogs)
			{
				Debug.print(BundleData.Dump(this._bundles, true));
			}
			yield break;
		}

		private IEnumerator CheckDownloadSize()
		{
			this._currentDownloadSize = 0;
			this._currentBundleJsonList = this._currentManifest.GetAllBundles();
			List<BundleJson> jsonList = this._currentBundleJsonList.JsonList;
			// Walks backwards so RemoveAt does not shift entries still to be checked; bundles
			// already usable locally are dropped.
			for (int i = jsonList.Count - 1; i >= 0; i--)
			{
				if (this.UseLocal(this.GetBundleData(jsonList[i])))
				{
					jsonList.RemoveAt(i);
				}
			}
			this._bundles = this.GetBundleList();
			this._bundles.Sort(delegate(BundleData x, BundleData y)
			{
				string xName;
				string yName;
				return string.Compare((((xName = x.Name) != null) ? xName.GetHashCode() : 0).ToString(CultureInfo.InvariantCulture), (((yName = y.Name) != null) ? yName.GetHashCode() : 0).ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal);
			});
			this.SortRecursively(this._bundles);
			this._bundles.Reverse();
			this._downloadSize = 0;
			foreach (BundleData bundleData in this._bundles)
			{
				// Bundle sizes are in megabytes here and become bytes at the multiply below: 20 +
				// 40 MB gives 60 * 1048576 = 62914560.
				if (!this.UseLocal(bundleData))
				{
					this._downloadSize += bundleData.Size;
				}
			}
			// Runs the local loading iterator to the end on this frame, printing each yielded
			// value rather than waiting on it as a coroutine would.
			IEnumerator e = this.LoadBundlesLocalStorage();
			while (e.MoveNext())
			{
				Debug.print(e.Current);
			}
			this._downloadSize *= 1048576;
			// Starts as int.MaxValue, so a failed disk check lets the download go ahead; a Report
			// that sets bigger also counts as unlimited space.
			int spaceAvailable = int.MaxValue;
			try
			{
				string finalPath = DataPath.Path;
				bool bigger = false;
				DiskSpace.Report(finalPath, ref bigger);
				spaceAvailable = bigger ? int.MaxValue : (int)DiskSpace.Free;
			}
			catch (Exception ex)
			{
				Debug.LogError(string.Format("{0}:{1}", "Bundle", ex.Message));
			}
			bool notEnoughSpace = this._downloadSize > spaceAvailable;
			Debug.print(string.Format("{0} : {1} , {2} : {3}", new object[]
			{
				"_downloadSize",
				this._downloadSize,
				"size",
				spaceAvailable
			}));
			if (notEnoughSpace)
			{
				// Shifting right by 20 turns bytes into whole megabytes for the popup.
				this.OpenNotEnoughSpacePopup(spaceAvailable >> 20);
				// Stops DownloadAssetBundles too, so nothing is asked or downloaded onto the full disk.
				base.StopAllCoroutines();
				yield break;
			}
			yield break;
		}

		private IEnumerator CheckStartDownload()
		{
			bool done = false;
			// A fresh list collects the records of bundles that download successfully in this run.
			this._currentBundleDataList = new BundleDataList();
			this._currentBundleDataList.List = new List<BundleData>();
			this._isMessageSend = false;
			if (BundleData.EnableLogs)
			{
				Debug.print("Size : " + this._downloadSize + "; canPassLimit : " + Global.CanPassLimit);
			}
			// When the limit may be passed, the size is zeroed and the prompt is skipped, as if
			// nothing needed downloading.
			if (Global.CanPassLimit)
			{
				this._downloadSize = 0;
			}
			if (this._downloadSize > 0)
			{
				if (Global.SkipDownloadPrompt)
				{
					done = true;
				}
				else
				{
					this._marketController.Analytics.OnSplashLoadRequest(this._downloadSize);
					string unit = "mb";
					// Whole megabytes, at least 1: 62914560 bytes shows "60", and 512000 bytes,
					// which truncates to 0, shows "1".
					string megabytes = Math.Max(1f, (float)((int)((float)this._downloadSize / 1048576f))).ToString(CultureInfo.InvariantCulture);
					this._alert.WindowData.TextData1 = TextParameters.Create("menu_assetbundles_download_title", null);
					this._alert.WindowData.TextData2 = TextParameters.CreateParametrized("menu_assetbundles_download_message", new string[]
					{
						"Өгөгдлийг татаж авахдаа WiFi сүлжээ ашиглах хэрэгтэй! Ашиглагдаж буй өгөгдөл : ",
						(megabytes + unit) ?? ""
					});
					this._alert.WindowData.TextData3 = TextParameters.Create("menu_assetbundles_download_cancel_button", null);
					this._alert.WindowData.TextData4 = TextParameters.Create("menu_assetbundles_download_continue_button", null);
					if (this._blackScreen != null)
					{
						this._blackScreen.gameObject.SetActive(true);
					}
					// Each 0.3-second real-time poll sends an attempt event while there is no
					// connectivity and fewer than CHECK_COUNT polls were made; otherwise the
					// prompt opens and the loop waits until it closes.
					while (!done)
					{
						yield return new WaitForSecondsRealtime(0.3f);
						this._currentChecking++;
						if (Global.Connectivity == ConnectivityStatus.NotReachable && this._currentChecking < CHECK_COUNT)
						{
							this.SendEvent(INTERNET_ATTEMPT_EVENT_NAME, this._currentChecking.ToString(), "");
						}
						else
						{
							// Reaching CHECK_COUNT polls is reported as no internet before the
							// prompt opens anyway.
							if (this._currentChecking >= CHECK_COUNT)
							{
								this.SendEvent(NO_INTERNET_EVENT_NAME);
							}
							this._noInternetEventCount = 0;
							// Both handlers of the prompt go to OnCloseAlertPopup, which restarts
							// CheckConnection.
							this._alert.Open(new Action<UIPopupWindow1Button>(this.OnCloseAlertPopup), new Action<UIPopupWindow1Button>(this.OnCloseAlertPopup));
							yield return new WaitForSecondsRealtime(0.3f);
							while (this._alert.isOpen)
							{
								yield return null;
							}
						}
					}
					if (this._blackScreen != null)
					{
						this._blackScreen.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				Debug.print("[Bundle] Download size == 0");
				done = true;
			}
			yield break;
		}

		private List<BundleData> GetBundleList()
		{
			// Builds one record per distinct name from the manifest; a name seen twice keeps only
			// its first entry.
			List<BundleData> result = new List<BundleData>();
			// The manifest's list is fetched again on every call and replaces
			// _currentBundleJsonList.
			this._currentBundleJsonList = this._currentManifest.GetAllBundles();
			foreach (BundleJson json in this._currentBundleJsonList.JsonList)
			{
				if (result.Find((BundleData x) => x.Name == json.Name) == null)
				{
					result.Add(this.GetBundleData(json));
				}
			}
			return result;
		}

		private IEnumerator GetManifest()
		{
			bool isDone = false;
			IRemoteStorage remoteStorage = RemoteStorageFactory.Create(Global.abUrl);
			this._currentManifest = null;
			Action<AssetBundleManifest> onManifest = delegate(AssetBundleManifest manifest)
			{
				this._currentManifest = manifest;
				isDone = true;
			};
			// A failure report starts a second fetch with no progress callback, so that fetch's
			// own failures start no further retry from here.
			yield return remoteStorage.GetManifest(onManifest, delegate(bool fail, float progress)
			{
				if (fail)
				{
					this.StartCoroutine(remoteStorage.GetManifest(onManifest, null));
				}
			});
			// The first fetch may end without a manifest, so the loop waits for onManifest, which
			// the retry can also call.
			while (!isDone)
			{
				yield return null;
			}
			yield return null;
			yield break;
		}

		private IEnumerator LoadBundlesLocalStorage()
		{
			// The database bundle loads from local storage before the other locally kept bundles.
			BundleData data = BundleData.Database;
			if (data != null && this.UseLocal(data))
			{
				yield return data.LoadLocalStorage(BundleType.ResAssetBundles, Platform.Get());
				Debug.print("[Bundle] data.LoadLocalStorage(BundleType.ResAssetBundles,Platform.Get())");
			}
			foreach (BundleData bundle in this.GetBundleList())
			{
				if (this.UseLocal(bundle))
				{
					yield return bundle.LoadLocalStorage(BundleType.ResAssetBundles, Platform.Get());
				}
			}
			yield return null;
			yield break;
		}

		private void SortRecursively(BundleData bundle, List<BundleData> output)
		{
			// Brings each dependency toward the front: an existing leaf moves to index 0, an
			// existing dependency with its own dependencies is taken out and its dependencies
			// handled in turn, and an unknown name is inserted at index 0.
			foreach (string dependency in bundle.Dependencies)
			{
				BundleData existing = output.Find((BundleData x) => x.Name.Equals(dependency));
				if (existing != null)
				{
					if (existing.Dependencies.Count == 0)
					{
						output.Remove(existing);
						output.Insert(0, existing);
					}
					else
					{
						output.Remove(existing);
						this.SortRecursively(existing, output);
					}
				}
				else
				{
					BundleData database = BundleData.Database;
					// An unknown dependency comes from the database's child bundle or else a new
					// record reusing the parent's host and size.
					BundleData item = ((database != null) ? database.GetChildBundle(dependency) : null) ?? new BundleData(dependency, bundle.Host, bundle.Size, 0);
					output.Insert(0, item);
				}
			}
		}

		private void SortRecursively(List<BundleData> output)
		{
			// Iterates a copy because the calls below remove and insert entries, which would break
			// a foreach over the list itself.
			BundleData[] snapshot = output.ToArray();
			foreach (BundleData bundleData in snapshot)
			{
				if (bundleData.Dependencies.Count > 0)
				{
					bool hasUnrestrictedLeaf = false;
					this.SortRecursively(bundleData, output);
					string bundleFileName = bundleData.Name + ".bundle";
					IConfig config = Acme.Platform.Platform.Get<IConfigService>().Config;
					// Looks for a leaf bundle whose name contains this bundle's name plus
					// ".bundle" and whose name without its last seven characters, the length of
					// ".bundle", is not found by IndexOf in config.Restricted().
					foreach (BundleData candidate in BundleData.Bundles)
					{
						if (candidate.Dependencies.Count == 0 && candidate.Name.Contains(bundleFileName) && config.Restricted().IndexOf(candidate.Name.Substring(0, candidate.Name.Length - 7)) < 0)
						{
							hasUnrestrictedLeaf = true;
						}
					}
					// A bundle with no such leaf moves to the end of the list, which the callers'
					// Reverse turns into the front.
					if (!hasUnrestrictedLeaf)
					{
						output.Remove(bundleData);
						output.Add(bundleData);
					}
				}
			}
		}

		private IEnumerator GetBundlesData()
		{
			// Initialises the database bundle and then every other locally kept bundle from local
			// storage, one after another.
			BundleData data = BundleData.Database;
			if (data != null && this.UseLocal(data))
			{
				yield return data.InitFromLocalStorage();
			}
			foreach (BundleData bundle in this.GetBundleList())
			{
				if (this.UseLocal(bundle))
				{
					yield return bundle.InitFromLocalStorage();
				}
			}
			yield return null;
			yield break;
		}

		private IEnumerator DownloadAssetBundle(BundleData bundle, bool isCached = false)
		{
			this._currentUWR = null;
			if (bundle.PreloadAssets.size > 0)
			{
				DatabaseLogs.Log(((bundle != null) ? bundle.Name : null) + " Preload:size:" + bundle.PreloadAssets.size.ToString());
			}
			Debug.print(string.Format("{0}:{1}", bundle.Name, "isCached:" + isCached));
			if (!isCached)
			{
				// The bundle is fetched from its host and written straight to a file named after
				// it under DestLocalData, overwriting any old file.
				this._currentUWR = UnityEngine.Networking.UnityWebRequest.Get(bundle.Host);
				// Each request times out after TIMEOUT (60) seconds.
				this._currentUWR.timeout = TIMEOUT;
				this._currentUWR.downloadHandler = new DownloadHandlerFile(Path.Combine(BundleData.DestLocalData, bundle.Name), false);
				// Global.CurrentRequest points at the request only while it is in flight.
				Global.CurrentRequest = this._currentUWR;
				yield return this._currentUWR.SendWebRequest();
				Global.CurrentRequest = null;
			}
			DatabaseLogs.Log(string.Concat(new string[]
			{
				bundle.Name,
				" downloaded ",
				bundle.PreloadAssets.size.ToString(),
				" err:",
				(this._currentUWR != null) ? this._currentUWR.error : null,
				" ,res: ",
				(this._currentUWR != null && this._currentUWR.responseCode == 200L) ? "Success" : "Failed"
			}));
			// Only a 200 response counts as success; a 206 or 304, for example, is treated as a
			// failure.
			if (this._currentUWR != null && this._currentUWR.responseCode == 200L)
			{
				this.UnloadBundle(bundle.Name);
				if (isCached && this._bundles != null)
				{
					BundleData.Bundles.Remove(BundleData.Bundles.Find((BundleData x) => x.Name == bundle.Name));
					this._bundles.Remove(this._bundles.Find((BundleData x) => x.Name == bundle.Name));
				}
				if (bundle.PreloadAssets.size > 0 && Debug.isDebugBuild)
				{
					string assetNames = "";
					foreach (BundleAsset item in bundle.PreloadAssets.list)
					{
						assetNames += item.name;
					}
					DatabaseLogs.LogErrorRealm("CommonAssetsPreload", "preLoadAsset", assetNames);
					Debug.print(string.Format("{0}:{1}", bundle.Name, "preLoadAsset Name :" + assetNames));
				}
				// A new record is built from the bundle's JSON and pointed at the destination
				// folder before it joins the downloaded list.
				BundleData bundleData = this.GetBundleData(bundle.GetJson());
				bundleData.ComposeDestLocalPath(BundleData.DestLocalData);
				this._currentBundleDataList.List.Add(bundleData);
			}
			else
			{
				Debug.Print(string.Format("{0}:{1}", "DownloadAssetBundle", bundle.Name + ":Failed"));
				// Marks the whole run as failed, which DownloadAssetBundles reports as result 1.
				this._failed = true;
				Debug.Assert(this._currentUWR != null && this._currentUWR.responseCode == 200L, "DownloadedAssetsData did not assign " + (((this._currentUWR != null) ? this._currentUWR.error : null) ?? "") + " " + bundle.Host);
			}
			yield break;
		}

		private void SaveAllBundles()
		{
			// The database bundle and the database bundles from the sorted list join the shared
			// list; every entry is then saved, CleanDublicatesInBundleStorage runs when
			// BundleData.CleanDublicates is set, and CashBundleAssets is called.
			if (this.IsDatabaseBundle(BundleData.Database))
			{
				BundleData.Bundles.Add(BundleData.Database);
			}
			foreach (BundleData data in this._bundles)
			{
				if (this.IsDatabaseBundle(data))
				{
					BundleData.Bundles.Add(data);
				}
			}
			foreach (BundleData bundle in BundleData.Bundles)
			{
				this.SaveBundle(bundle);
				if (BundleData.CleanDublicates)
				{
					bundle.CleanDublicatesInBundleStorage();
				}
				bundle.CashBundleAssets();
			}
		}

		private void SaveBundle(BundleData bundle)
		{
			if (this.UseLocal(bundle))
			{
				bundle.SaveLocalStorage();
			}
			string name = bundle.Name;
			// Falls back to an empty dictionary when the key is not stored yet.
			IDictionary<string, string> jsonByName = this._dataService.Settings.Get<IDictionary<string, string>>("AssetBundles.Key", () => new Dictionary<string, string>());
			string json = bundle.GetJson().GetJson();
			BundleData bundleData = this.GetBundleData(bundle.GetJson());
			// localPath is the record's path before ComposeDestLocalPath and bundleData.LocalPath
			// the path after it, so a move copies from the first to the second with overwrite and
			// then deletes the first.
			string localPath = bundleData.LocalPath;
			bundleData.ComposeDestLocalPath(BundleData.DestLocalData);
			if (jsonByName.ContainsKey(name))
			{
				// A known bundle is moved only when its JSON changed or its old file is gone; with
				// the file gone, nothing is copied and only the stored JSON is updated.
				if (jsonByName[name] != json || !File.Exists(localPath))
				{
					try
					{
						if (File.Exists(localPath))
						{
							File.Copy(localPath, bundleData.LocalPath, true);
							File.Delete(localPath);
						}
					}
					catch (Exception ex)
					{
						Exception exception = ex;
						// Copy or delete errors are logged only in debug builds and do not stop
						// the JSON from being recorded.
						if (Debug.isDebugBuild)
						{
							DatabaseLogs.Log(string.Format("{0}:{1}:{2}:{3}", new object[]
							{
								"Bundle",
								name,
								exception.Message,
								"pathSave|" + bundleData.LocalPath + "|" + localPath
							}));
							UnityEngine.Debug.LogError(string.Format("{0}:{1}:{2}:{3}", new object[]
							{
								"Bundle",
								name,
								exception.Message,
								"pathSave|" + bundleData.LocalPath + "|" + localPath
							}));
						}
					}
					jsonByName[name] = json;
				}
			}
			else
			{
				// A bundle not yet in the dictionary is always moved and then recorded; the
				// ContainsKey check above keeps Add from meeting a duplicate name.
				try
				{
					File.Copy(localPath, bundleData.LocalPath, true);
					File.Delete(localPath);
				}
				catch (Exception ex)
				{
					Exception exception = ex;
					if (Debug.isDebugBuild)
					{
						DatabaseLogs.Log(string.Format("{0}:{1}:{2}:{3}", new object[]
						{
							"Bundle",
							name,
							exception.Message,
							"pathSave|" + bundleData.LocalPath + "|" + localPath
						}));
						UnityEngine.Debug.LogError(string.Format("{0}:{1}:{2}:{3}", new object[]
						{
							"Bundle",
							name,
							exception.Message,
							"pathSave|" + bundleData.LocalPath + "|" + localPath
						}));
					}
				}
				jsonByName.Add(name, json);
			}
			this.LoadBundlesLocalStorage();
		}

		private void ClearCache()
		{
			try
			{
				Debug.print("[Bundle] crcFiles: ClearCache");
				// A failure to clear the cache is logged, and the local file cleanup still runs.
				Caching.ClearCache();
			}
			catch (Exception ex)
			{
				Debug.Print("crcFiles.Exception: " + ex.ToString());
				Debug.LogException(ex);
			}
			// Only bundles that are not remote and not of the database kind have their local files
			// deleted.
			foreach (BundleData bundle in BundleData.Bundles.Where((BundleData x) => !x.UseRemote))
			{
				if (!(bundle is DatabaseAssetBundleData))
				{
					bool exists;
					try
					{
						// A path that cannot be checked is logged and treated as missing.
						exists = File.Exists(bundle.LocalPath);
					}
					catch (Exception ex)
					{
						Debug.LogError(string.Format("{0}:{1}:{2}:{3}", new object[]
						{
							"Bundle",
							bundle.Name,
							ex.Message,
							"pathImport|" + bundle.LocalPath
						}));
						exists = false;
					}
					if (exists)
					{
						try
						{
							File.Delete(bundle.LocalPath);
							string directory = Path.GetDirectoryName(bundle.LocalPath);
							// The folder is removed only when, after the delete, it holds no files
							// and no subfolders.
							if (Directory.GetFiles(directory, "__data", SearchOption.TopDirectoryOnly).Length == 0
								&& Directory.GetDirectories(directory).Length == 0
								&& Directory.GetFiles(directory).Length == 0)
							{
								Directory.Delete(directory);
							}
						}
						catch (Exception ex)
						{
							Debug.LogError(string.Format("{0}:{1}:{2}:{3}", new object[]
							{
								"Bundle",
								bundle.Name,
								ex.Message,
								"pathDelete|" + bundle.LocalPath
							}));
						}
					}
				}
			}
		}

		private void DoShowFakeLoading()
		{
			// DoShowFakeLoading, DoShowProgress and EndShowProgress share one coroutine handle, so
			// starting one view stops any progress view already running.
			if (this._showProgressCoroutine != null)
			{
				base.StopCoroutine(this._showProgressCoroutine);
			}
			this._showProgressCoroutine = base.StartCoroutine(this.ShowFakeLoading());
		}

		private void OpenNotEnoughSpacePopup(int mb)
		{
			// Reports the free megabytes, then opens the alert with no close handlers, so the
			// download does not resume from here.
			this._marketController.Analytics.OnSplashLoadNotEnoughDataSize(mb);
			string sizeText = string.Format("{0}mb", mb);
			this._alert.WindowData.TextData1 = TextParameters.Create("menu_assetbundles_not_enough_title", null);
			this._alert.WindowData.TextData2 = TextParameters.CreateParametrized("menu_assetbundles_not_enough_message", new string[]{ sizeText });
			this._alert.WindowData.TextData3 = TextParameters.Create("menu_assetbundles_not_enough_button", null);
			this._alert.Open(null, null);
		}

		private void CheckInternetConnection()
		{
			this.StartCoroutine(this.CheckConnection());
		}

		private void OpenNoInternetWindowPopup()
		{
			if (this._blackScreen != null)
			{
				this._blackScreen.gameObject.SetActive(true);
			}
			this._currentChecking = 0;
			// The first handler hides the black screen, sends attempt 0 and checks again; the
			// second reopens this popup, so it keeps returning until the first is used.
			this._noInternet.Open(delegate(UIPopupWindow1Button x)
			{
				if (this._blackScreen != null)
				{
					this._blackScreen.gameObject.SetActive(false);
				}
				this.SendEvent(INTERNET_ATTEMPT_EVENT_NAME, "0", "");
				this.CheckInternetConnection();
			}, delegate(UIPopupWindow1Button x)
			{
				if (this._blackScreen != null)
				{
					this._blackScreen.gameObject.SetActive(false);
				}
				this.OpenNoInternetWindowPopup();
			});
		}

		private IEnumerator CheckConnection()
		{
			// Each check sends its running number, then waits CHECK_PERIOD seconds of real time
			// before testing connectivity.
			this.SendEvent(NORMAL_INTERNET_EVENT_NAME, (++this._checkInternetEventCount).ToString(), "");
			yield return new WaitForSecondsRealtime(CHECK_PERIOD);
			if (Global.HasInternet)
			{
				this.DownloadBundles();
				yield break;
			}
			// The no-internet event goes out once per round, because StartDownload and
			// CheckStartDownload reset the count to 0.
			if (this._noInternetEventCount == 0)
			{
				this.SendEvent(NO_INTERNET_EVENT_NAME, ApkData.BundleVersion);
				this._noInternetEventCount++;
			}
			// Lowers the shown download size by every bundle, and the database bundle, that is
			// already local, converting each size from megabytes to bytes.
			BundleData[] bundles = BundleData.Bundles.ToArray();
			int i;
			for (i = 0; i < bundles.Length; i++)
			{
				BundleData data = bundles[i];
				if (this.UseLocal(data))
				{
					this._currentDownloadSize -= data.Size * 1048576;
				}
			}
			BundleData database = BundleData.Database;
			if (database != null && this.UseLocal(database))
			{
				this._currentDownloadSize -= database.Size * 1048576;
			}
			yield return new WaitForSeconds(WAITING);
			if (Global.HasInternet)
			{
				this.DownloadBundles();
			}
			else if (this._noInternetEventCount < 3)
			{
				yield return new WaitForSeconds(5f);
				this.OpenNoInternetWindowPopup();
			}
			else
			{
				NetworkErrorPopup popup = UIWindowsOpener.Instance.CurrentState as NetworkErrorPopup;
				Action open = delegate
				{
					this.StartCoroutine(this.ShowLoading());
					this.SendEvent(DOWNLOAD_EVENT_NAME, this.GetKB(this._downloadSize), "");
					this.DownloadBundles();
				};
				Action exit = delegate
				{
					if (popup == null)
					{
						return;
					}
					popup.HidePopup(true);
				};
				NetworkErrorPopup.PopupData popupData = new NetworkErrorPopup.PopupData
				{
					OnRetry = open,
					OnExit = exit,
					ShowExitButton = true
				};
				NetworkErrorPopup networkErrorPopup;
				// With no current popup, the error popup is shown; a current network error popup
				// gets the new data; any other current popup queues it.
				if (popup == null)
				{
					UIWindowsOpener.Instance.ShowPopup<NetworkErrorPopup>(PopupState.NetworkError, popupData);
				}
				else if (popup.TryGetPopup(out networkErrorPopup) && PopupState.NetworkError == networkErrorPopup.id)
				{
					networkErrorPopup.ProceedPopup(popupData);
				}
				else
				{
					popup.EnqueuePopup(PopupState.NetworkError, popupData);
				}
			}
			yield break;
		}

		private void OnCloseAlertPopup(UIPopupWindow1Button window)
		{
			if (this._blackScreen != null)
			{
				this._blackScreen.gameObject.SetActive(false);
			}
			// Closing the download prompt starts a new connection check, which runs
			// DownloadBundles again once internet is found.
			base.StartCoroutine(this.CheckConnection());
		}

		private void EndShowProgress()
		{
			if (this._showProgressCoroutine != null)
			{
				base.StopCoroutine(this._showProgressCoroutine);
			}
			this._showProgressCoroutine = null;
		}

		private void DoShowProgress()
		{
			if (this._showProgressCoroutine != null)
			{
				base.StopCoroutine(this._showProgressCoroutine);
			}
			this._showProgressCoroutine = base.StartCoroutine(this.ShowProgress());
		}

		private void SetProgressText(int percent)
		{
			// Maps 0 to 100 percent onto the slider's 0 to 1 range, so 37 gives 0.37.
			this._progressBar.value = (float)percent * 0.01f;
			// The downloaded amount adds the current bundle's size in bytes to
			// _currentDownloadSize, so _bundles must hold an entry at index _downloaded.
			this._downloadedText.text = string.Format("{0}{1}{2}/{3}", new object[]
			{
				this._downloadedText.text,
				this._progressTexts.Divider,
				this.GetKB(this._currentDownloadSize + this._bundles[this._downloaded].Size * 1048576),
				ApkData.AppSize
			});
			this._progressText.text = string.Format("{0}{1}{2}", this._progressText.text, this._progressTexts.Divider, ApkData.AppSize);
			this._percentText.text = string.Format("{0}%", (float)percent);
		}

		private IEnumerator ShowProgress()
		{
			if (BundleData.EnableLogs)
			{
				Debug.print("Show progress");
			}
			int percent = 0;
			// Advances one percent per frame, so the bar takes 100 frames whatever the actual
			// download does, then waits Pause before reporting done.
			while (percent < 100)
			{
				yield return null;
				Debug.print("[Bundle] progress : " + percent);
				this.SetProgressText(percent);
				percent++;
				Debug.print("[Bundle] currentDownloadSize : " + this._currentDownloadSize);
			}
			this.SendPercentEvent(100);
			yield return new WaitForSeconds(Pause);
			this._marketController.Analytics.OnSplashLoadDone();
			yield break;
		}

		private void ResetView()
		{
			if (this._progressBar != null)
			{
				this._progressBar.value = 0f;
			}
			this._progressText.text = string.Format("Total Size: 0{0}{1}", this._progressTexts.Divider, ApkData.AppSize);
			this._percentText.text = string.Format("{0}%", 0);
		}

		private IEnumerator ShowFakeLoading()
		{
			if (BundleData.EnableLogs)
			{
				Debug.print("[Bundle] Fake loading started");
			}
			// Waits a single frame, then reports 100 percent and completion without any download.
			yield return null;
			if (BundleData.EnableLogs)
			{
				Debug.print("[Bundle] Fake loading complete");
			}
			this.SendPercentEvent(100);
			this._marketController.Analytics.OnSplashLoadDone();
			// With a loading view, ShowLoading runs and loads the level itself; without one, the
			// level is loaded here and the coroutine waits until it is.
			if (this._loading != null)
			{
				base.StartCoroutine(this.ShowLoading());
			}
			else
			{
				base.StartCoroutine(this._levelManager.LoadLevelAsync("Scene"));
				while (!this._levelManager.IsLoaded)
				{
					yield return null;
				}
			}
			yield break;
		}

		private IEnumerator ShowLoading()
		{
			this._loading.SetActive(true);
			UILoadingBar bar = this._loading.GetComponentInChildren<UILoadingBar>(true);
			if (bar)
			{
				bar.ResetProgress();
			}
			// The bar runs backward from 1 to 0 while _loadingPause climbs to Pause; only
			// DownloadBundles resets it, so a later call with no DownloadBundles in between skips
			// this phase.
			while (this._loadingPause < Pause)
			{
				this._loadingPause += Time.deltaTime;
				if (bar)
				{
					bar.SetProgress(1f - this._loadingPause / Pause);
				}
				yield return null;
			}
			if (bar)
			{
				bar.OnLoadComplete();
			}
			// After the pause the bar fills over 3 seconds of game time, then the "Scene" level
			// loads.
			float maxTime = 3f;
			float time = maxTime;
			while (time > 0f)
			{
				yield return null;
				time -= Time.deltaTime;
				float amount = 1f - time / maxTime;
				if (bar)
				{
					bar.SetProgress(amount);
				}
			}
			base.StartCoroutine(this._levelManager.LoadLevelAsync("Scene"));
			while (!this._levelManager.IsLoaded)
			{
				yield return null;
			}
			yield break;
		}

		private string GetKB(int bytes)
		{
			return Global.SizeFormatter.GetKB(bytes);
		}

		private void SendPercentEvent(int percent)
		{
			// Truncating percent / 9.5 gives eleven slots from 0 to 10: 9 gives 0, 10 gives 1, 50
			// gives 5 and 100 gives 10.
			int slot = (int)((float)percent / 9.5f);
			if (!this._isSendEvents[slot])
			{
				// The event carries bundles finished as a share of all bundles, not the percent
				// passed in, so 3 of 4 sends "75".
				this.SendInternetEventWithPercent(DOWNLOAD_EVENT_NAME);
				this._isSendEvents[slot] = true;
			}
		}

		private void SendInternetEventWithPercent(string eventName)
		{
			this.SendEvent(eventName, ((int)((float)this._downloaded / (float)this._bundles.Count * 100f)).ToString(), "");
		}

		private void SendEvent(string @event, string param, string value = "")
		{
			Debug.Print(string.Concat(new string[]
			{
				"[Bundle] Sending event : ",
				@event,
				" param : ",
				param,
				" value : ",
				value
			}));
			this._marketController.Analytics.OnSplashLoadEvent(@event, param, value);
		}

		private void SendEvent(string @event)
		{
			this.SendEvent(@event, "", "");
		}
	}
}
