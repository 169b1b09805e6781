using System.Collections.Generic;
using System.IO;
using AssetBundleLoader.ArchiveManager;
using AssetBundleLoader.AssetLoader;
using Ionic.Zip;
using Other;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Downloads
{
    public class DownloadTests
    {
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
