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
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(3);

            Assert.Equal(new[] { Host.FirstScene, "Scene" }, host.Loaded);
        }
    }
}
