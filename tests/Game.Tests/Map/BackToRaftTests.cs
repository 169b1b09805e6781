/*
 * Checks the back-to-raft popup: with the player placed on an island and the popup open, invoking
 * its return button's click must set the player's position type to the raft and close the popup.
 */
using Acme.Gui.Controllers;
using Game.Tests.Inventory;
using Survival.GlobalMap;
using Survival.GlobalMap.Data;
using Survival.Views.UIView;
using Survival.Windows;
using Xunit;

namespace Game.Tests.Map
{
    public class BackToRaftTests
    {
        // On an island, the popup's back-to-the-raft closes the island, puts the player back on the raft and
        // closes itself.
        [Fact]
        public void BackToTheRaftSendsThePlayerHomeAndClosesThePopup()
        {
            var scene = AddItemsTests.World();
            var windows = scene.Resolve<WindowsController>();
            var position = scene.Resolve<PlayerPositionManager>();
            position.SetPosition(PositionType.Island);
            windows.Open<BackToRaftPopupManager>();
            Assert.True(windows.HasOpen<BackToRaftPopupManager>());

            // The click is invoked on the button's event directly, without pointer events.
            scene.Resolve<UIBackToRaftPopup>().ReturnToRaftButton.onClick.Invoke();

            Assert.Equal(PositionType.Raft, position.PositionType);
            Assert.False(windows.HasOpen<BackToRaftPopupManager>());
        }
    }
}
