/*
 * Loads the first scene and checks that installing it logs no exception and that one run step then
 * loads the map scene, leaving the first scene and "Scene" in the loaded list.
 */
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Start
{
    public class SplashTests
    {
        public SplashTests()
        {
            EngineLoop.Reset();
        }

        [Fact]
        public void ProjectContextAndSplashInstallAndLoadingLoadsTheMapScene()
        {
            var logged = Debug.Lines.Count;
            var host = new Host();
            host.Load(Host.FirstScene);
            // Exceptions are gathered before Run, so the assertion covers only what the first load
            // logged.
            var exceptions = Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")).ToList();

            host.Run(1);

            Assert.Empty(exceptions);
            Assert.Equal(new[] { Host.FirstScene, "Scene" }, host.Loaded);
        }
    }
}
