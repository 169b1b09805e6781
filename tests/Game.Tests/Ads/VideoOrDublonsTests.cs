using System.Collections.Generic;
using System.Reflection;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using GoogleMobileAds.Api;
using Start;
using Survival.Drag.OpenCellWindow;
using UnityEngine;
using Xunit;

namespace Game.Tests.Ads
{
    public class VideoOrDublonsTests
    {
        [Fact]
        public void TheCellPopupsVideoWaitsForAnAdAndRunsItsCommandOnceItHasPlayed()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var view = container.Resolve<VideoOrDublonsBaseWindowView>();
            // The popup's block of buttons, as its prefab holds it.
            typeof(VideoOrDublonsBaseWindowView).GetField("_blocks", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(view, new List<VideoOrDublonsExtendedBlockView> { Resources.Load<VideoOrDublonsExtendedBlockView>("VideoOrDublonsBlock") });
            var manager = container.Resolve<VideoOrDublonsExtendedManager>();
            var rewards = 0;
            var open = new OpenSignal<VideoOrDublonsExtendedManager, VideoOrDublonsExtendedValue>(container);

            // The video asked for while none is ready waits: the command runs once one has loaded and played.
            AdvertiseShowVideoInventory.ONCommandPopup = () => rewards++;
            open.Fire(new VideoOrDublonsExtendedValue { Position = 2 });
            view.ButtonVideo.OnClick();
            Assert.Equal(0, rewards);
            Assert.True(manager.IsShown);

            try
            {
                TestAds.Fill = true;
                container.Resolve<AdvertiseShow>().Preload(AdvertiseType.Video);
            }
            finally
            {
                TestAds.Fill = false;
            }
            Assert.Equal(1, rewards);
            Assert.False(manager.IsShown);
            Assert.Null(AdvertiseShowVideoInventory.ONCommandPopup);
        }
    }
}
