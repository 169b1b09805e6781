/*
 * Tests the asset-bundle download pipeline against folders built under the system temp path. These
 * cover the full path from the HUD start through the no-internet popup, the failures when the
 * server has no bundle list or lists a file it lacks, archive extraction and bundle loading.
 * Server-based tests point the download address at a local file URI and swap the static directory
 * service for a Folders instance, which the Download helper restores to a default DirectoryService
 * afterwards. Each test pumps EngineLoop frames, capped at 300, until a state it waits for, and
 * then deletes its temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AssetBundleLoader;
using AssetBundleLoader.ArchiveManager;
using AssetBundleLoader.AssetLoader;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.ProgressView.Windows;
using Ionic.Zip;
using Other;
using Start;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Downloads
{
    public class DownloadTests
    {
        // The device's folders for the download, under a test folder.
        private class Folders : IDirectoryService
        {
            /// <summary>
            /// A fresh temp folder from which both device paths are derived, so deleting it removes
            /// the download, the extraction and the server files together.
            /// </summary>
            public string Root;
            public string AssetBundles_PathToDownload => Path.Combine(Root, "download");
            public string AssetBundles_PathToExtract => Path.Combine(Root, "extract");
        }

        // A content server of this machine without a bundle list: only the archive.
        private static Folders ServerWithoutList()
        {
            // A random name gives each test its own folder, so runs do not see each other's files.
            var folders = new Folders { Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) };
            // The archive, and any list a test adds, go under server/AssetBundles/Android; the
            // address set in Download points at the server folder.
            var platform = Path.Combine(folders.Root, "server", "AssetBundles", "Android");
            Directory.CreateDirectory(platform);
            using (var zip = new ZipFile())
            {
                zip.AddEntry("Forest/forest.unity3d", "bundle");
                zip.Save(Path.Combine(platform, "AssetBundles.zip"));
            }
            return folders;
        }

        // The world reached from the start: as its HUD comes up, the download starts; offline (the device's state),
        // the no-internet popup opens first, and its button tapped starts the download from the content server the
        // start points at (the stand-in's folder): the bundle list, then the archive, unpacked, its config bundle loaded.
        [Fact]
        public void TheWorldsDownloadFetchesTheServersArchiveAndLoadsItsBundleToTheEnd()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var manager = scene.Resolve<IDownloadManager>();
            var states = new List<GlobalDownloadState>();
            manager.Listen(states.Add);
            EngineLoop.Frame();

            var popup = scene.Resolve<NoInternetView>();
            Assert.True(scene.Resolve<NoInternetManager>().IsShown);
            Taps.Tap((UISimpleButton)typeof(UIPopupWindow1Button).GetField("_ok", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(popup));
            // Info is one of the stop states as well as AllDone, so a failed download ends the
            // loop early instead of using up the 300 frames.
            for (var i = 0; i < 300 && manager.Info.State != GlobalDownloadState.AllDone && manager.Info.State != GlobalDownloadState.Info; i++)
                EngineLoop.Frame();

            Assert.Equal(GlobalDownloadState.AllDone, manager.Info.State);
            // Only the first three states heard are checked in order; after them only the last
            // state is checked.
            Assert.Equal(new[] { GlobalDownloadState.ReceivingInfo, GlobalDownloadState.ComputingLocalFiles, GlobalDownloadState.Downloading },
                states.GetRange(0, 3));
            Assert.True(File.Exists(AssetBundleLoader.Constants.PathToExtractFull("config.unity3d")));
            Assert.NotNull(BundlesManager.Bundles["config"]);
            // Its end is heard and the HUD's download progress, shown as it started, is hidden.
            Assert.Equal(GlobalDownloadState.AllDone, states[states.Count - 1]);
            Assert.False(scene.Resolve<DownloadProgressUIView>().gameObject.activeSelf);
        }

        // The game scene's download manager, its states heard, run for some frames after start, from the server given.
        private static List<GlobalDownloadState> Download(Folders server, Action<DiContainer> start, out IDownloadManager manager)
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            // The trailing slash makes later relative paths resolve inside the server folder, and
            // AbsoluteUri turns the path into a file URI.
            ServerAddresses.GoToServer = new Uri(Path.Combine(server.Root, "server") + "/").AbsoluteUri;
            // The static directory service is swapped so the download and extraction write under
            // the test folder, and it is set back once the frames have run.
            IDirectoryService.Instance = server;
            manager = host.Context.Container.Resolve<IDownloadManager>();
            var states = new List<GlobalDownloadState>();
            manager.Listen(states.Add);
            start(host.Context.Container);
            for (var i = 0; i < 300 && manager.Info.State != GlobalDownloadState.AllDone && manager.Info.State != GlobalDownloadState.Info; i++)
                EngineLoop.Frame();
            IDirectoryService.Instance = new DirectoryService();
            return states;
        }

        [Fact]
        public void WithoutABundleListOnTheServerTheDownloadEndsInAnInfoError()
        {
            var folders = ServerWithoutList();

            var states = Download(folders, container => container.Resolve<IDownloadManager>().Download(true), out var manager);

            Assert.Equal(GlobalDownloadState.Info, manager.Info.State);
            // The run reports exactly two states, and nothing is extracted after the list fails.
            Assert.Equal(new[] { GlobalDownloadState.ReceivingInfo, GlobalDownloadState.Info }, states);
            Assert.False(Directory.Exists(folders.AssetBundles_PathToExtract));
            Directory.Delete(folders.Root, true);
        }
        [Fact]
        public void AListedFileTheServerDoesNotHoldEndsTheDownloadInAnError()
        {
            var folders = ServerWithoutList();
            // The list names Missing.zip, which the server folder does not hold, so fetching it
            // fails.
            File.WriteAllText(Path.Combine(folders.Root, "server", "AssetBundles", "Android", "Data.json"),
                "{\"JsonList\": [{\"Name\": \"Missing.zip\", \"Version\": 1, \"Size\": 1}]}");

            Download(folders, container => container.Resolve<IDownloadManager>().Download(true), out var manager);

            Assert.Equal(GlobalDownloadState.DownloadError, manager.Info.State);
            Directory.Delete(folders.Root, true);
        }
        [Fact]
        public void TheDownloadedArchiveIsUnpackedFileByFileWithProgress()
        {
            EngineLoop.Reset();
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var archive = Path.Combine(dir, "AssetBundles.zip");
            var target = Path.Combine(dir, "out");
            Directory.CreateDirectory(target);
            using (var zip = new ZipFile())
            {
                zip.AddEntry("data", "level data");
                zip.AddEntry("resources.assets", "resources");
                zip.AddEntry("notes.txt", "not a game file");
                zip.Save(archive);
            }

            var container = new DiContainer();
            // Only the helper is bound, so the extractor can be resolved from a bare container
            // outside the game scene.
            container.Bind<UnityHelper>().FromInstance(new GameObject("Helper").AddComponent<UnityHelper>()).AsSingle();
            container.Bind<AwaitStreamArchiveManager>().AsSingle();
            var extractor = container.Resolve<AwaitStreamArchiveManager>();
            var states = new List<ArchiveExtractState>();
            extractor.Listen(states.Add);

            extractor.ExtractAll(archive, target);
            // Waits until two files are out; the third entry, notes.txt, is expected to be
            // skipped.
            for (var i = 0; i < 300 && extractor.CurrentExtracted < 2; i++)
                EngineLoop.Frame();

            Assert.Equal(2, extractor.CurrentExtracted);
            // The extractor reports a total of 12 even though only two files are written.
            Assert.Equal(12, extractor.TotalExtract);
            // One progress report per file written, and no separate done state.
            Assert.Equal(new[] { ArchiveExtractState.ExtractInProgress, ArchiveExtractState.ExtractInProgress }, states);
            Assert.Equal("level data", File.ReadAllText(Path.Combine(target, "data")));
            Assert.True(File.Exists(Path.Combine(target, "resources.assets")));
            Assert.False(File.Exists(Path.Combine(target, "notes.txt")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BundlesLoadFromTheirLocalFilesOneAfterAnotherAndReportEachStep()
        {
            EngineLoop.Reset();
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var bundles = new[] { Path.Combine(dir, "materialbundle.unity3d"), Path.Combine(dir, "spritebundle.unity3d") };
            foreach (var bundle in bundles)
                File.WriteAllText(bundle, "bundle");

            var loader = new GameObject("Loader").AddComponent<AssetsFromDownloadBundlesLoader>();
            var states = new List<AssetLoadState>();
            loader.Listen(states.Add);
            loader.LoadAssets(bundles);
            for (var i = 0; i < 300 && states.Count < 2; i++)
                EngineLoop.Frame();

            // One progress report and then done, after both bundles have loaded.
            Assert.Equal(new[] { AssetLoadState.LoadInProgress, AssetLoadState.LoadDone }, states);
            Assert.Equal(2, loader.CurrentLoaded);
            Assert.Equal(2, loader.TotalLoad);
            Directory.Delete(dir, true);
        }
    }
}
