/*
 * Checks that AlertActions.Act routes each click type. LookAt with an unknown target opens no
 * window, OpenJournal opens QuestsManager, and Craft with an item uid opens
 * CraftingStudiedManager, as WindowsController.HasOpen reports.
 */
using Acme.Gui.Controllers;
using DefaultNamespace;
using Game.Tests.Inventory;
using Survival.Windows;
using Xunit;

namespace Game.Tests.Hud
{
    public class AlertActionsTests
    {
        [Fact]
        public void AnAlertsClickOpensTheJournalOrTheCraftingWindowAsItsActionSays()
        {
            var scene = AddItemsTests.World();
            var windows = scene.Resolve<WindowsController>();
            var actions = scene.Resolve<AlertActions>();

            actions.Act(AlertActionClickType.LookAt, "nothing");
            Assert.False(windows.HasOpen<QuestsManager>() || windows.HasOpen<CraftingStudiedManager>());

            actions.Act(AlertActionClickType.OpenJournal, null);
            Assert.True(windows.HasOpen<QuestsManager>());

            actions.Act(AlertActionClickType.Craft, "axe");
            Assert.True(windows.HasOpen<CraftingStudiedManager>());
        }
    }
}
