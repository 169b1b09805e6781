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
            public string Root;
            public string AssetBundles_PathToDownload => Path.Combine(Root, "download");
            public string AssetBundles_PathToExtract => Path.Combine(Root, "extract");
        }

        // A content server of this machine: the bundle list and the archive it names.
        private static Folders Server(string list)
        {
            var folders = new Folders { Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) };
            var platform = Path.Combine(folders.Root, "server", "AssetBundles", "Android");
            Directory.CreateDirectory(platform);
            using (var zip = new ZipFile())
            {
                zip.AddEntry("Android", "manifest");
                zip.AddEntry("Forest/forest.unity3d", "bundle");
                zip.Save(Path.Combine(platform, "AssetBundles.zip"));
            }
            if (list != null)
                File.WriteAllText(Path.Combine(platform, "Data.json"), list);
            ServerAddresses.GoToServer = new Uri(Path.Combine(folders.Root, "server") + "/").AbsoluteUri;
            IDirectoryService.Instance = folders;
            return folders;
        }

        // The game scene's download manager, its states heard, run for some frames after start.
        private static List<GlobalDownloadState> Download(Action<DiContainer> start, out IDownloadManager manager)
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            manager = host.Context.Container.Resolve<IDownloadManager>();
            var states = new List<GlobalDownloadState>();
            manager.Listen(states.Add);
            start(host.Context.Container);
            for (var i = 0; i < 300 && manager.Info.State != GlobalDownloadState.AllDone && manager.Info.State != GlobalDownloadState.Info; i++)
                EngineLoop.Frame();
            return states;
        }

        [Fact]
        public void TheBundleListAndItsArchiveComeFromTheServerAndTheArchiveIsUnpacked()
        {
            var folders = Server("{\"JsonList\":[{\"Name\":\"AssetBundles.zip\",\"Version\":1,\"Size\":100}]}");

            ProgressPanelView panel = null;
            ProgressPanelManager progress = null;
            var states = Download(container =>
            {
                // The HUD's download button opens the progress window; the HUD comes up and the
                // proxy starts the download; offline, the no-internet popup opens, and its button
                // starts the download again.
                container.Resolve<DownloadProgressUIManager>().Listen();
                container.Resolve<DownloadProgressUIView>().OnOpenWindowDemand.Invoke();
                panel = container.Resolve<ProgressPanelView>();
                progress = container.Resolve<ProgressPanelManager>();
                Assert.True(progress.IsShown);
                for (var i = 0; i < 3; i++) EngineLoop.Frame();
                Assert.True(container.Resolve<NoInternetManager>().IsShown);
                var ok = typeof(UIPopupWindow1Button).GetField("_ok", BindingFlags.Instance | BindingFlags.NonPublic);
                ((UISimpleButton)ok.GetValue(container.Resolve<NoInternetView>())).OnClick();
            }, out var manager);

            Assert.Equal(GlobalDownloadState.AllDone, manager.Info.State);
            Assert.Equal(new[] { GlobalDownloadState.ReceivingInfo, GlobalDownloadState.ComputingLocalFiles, GlobalDownloadState.Downloading },
                states.GetRange(0, 3));
            Assert.True(File.Exists(Path.Combine(folders.AssetBundles_PathToDownload, "AssetBundles.zip")));
            Assert.Equal("bundle", File.ReadAllText(Path.Combine(folders.AssetBundles_PathToExtract, "Forest", "forest.unity3d")));
            Assert.NotNull(BundlesManager.Bundles["forest"]);
            // The window refreshes on every 31st tick.
            for (var i = 0; i < 31; i++)
                progress.Tick();
            var line = (ProgressPanelLine)typeof(ProgressPanelView).GetField("_line", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
            Assert.Equal("100%", ((UnityEngine.UI.Text)typeof(ProgressPanelLine).GetField("_percentage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(line)).text);
            Directory.Delete(folders.Root, true);
        }

        [Fact]
        public void WithoutABundleListOnTheServerTheDownloadEndsInAnInfoError()
        {
            var folders = Server(null);

            var states = Download(container => container.Resolve<IDownloadManager>().Download(true), out var manager);

            Assert.Equal(GlobalDownloadState.Info, manager.Info.State);
            Assert.Equal(new[] { GlobalDownloadState.ReceivingInfo, GlobalDownloadState.Info }, states);
            Assert.False(Directory.Exists(folders.AssetBundles_PathToExtract));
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
            container.Bind<UnityHelper>().FromInstance(new GameObject("Helper").AddComponent<UnityHelper>()).AsSingle();
            container.Bind<AwaitStreamArchiveManager>().AsSingle();
            var extractor = container.Resolve<AwaitStreamArchiveManager>();
            var states = new List<ArchiveExtractState>();
            extractor.Listen(states.Add);

            extractor.ExtractAll(archive, target);
            for (var i = 0; i < 300 && extractor.CurrentExtracted < 2; i++)
                EngineLoop.Frame();

            Assert.Equal(2, extractor.CurrentExtracted);
            Assert.Equal(12, extractor.TotalExtract);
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

            Assert.Equal(new[] { AssetLoadState.LoadInProgress, AssetLoadState.LoadDone }, states);
            Assert.Equal(2, loader.CurrentLoaded);
            Assert.Equal(2, loader.TotalLoad);
            Directory.Delete(dir, true);
        }
    }
}
