/*
 * Seeds the data service with a saved quest list under "QuestsInProgress", holding one new quest
 * and one done quest. It then initializes and listens the new-quests manager and inspects the
 * panel view. The alert counts the one new quest, and the panel holds one row per saved quest.
 * Tapping the take-reward button of the first row rewrites the save so that only the new quest
 * remains.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Acme.Cloud.DataService.Interfaces;
using Game.Tests.Inventory;
using Newtonsoft.Json;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows.Panels;
using Xunit;
using static Survival.Windows.Panels.QuestsNewManager;

namespace Game.Tests.Quests
{
    public class QuestsPanelTests
    {
        /// <summary>
        /// Builds a quest record with empty conditions and rewards, so only its uid and state
        /// matter to the panel.
        /// </summary>
        private static QuestJson Quest(string uid, QuestsNewManager.State state) =>
            new QuestJson { Uid = uid, State = state, Conditions = new List<Condition>(), Rewards = new List<Reward>() };

        [Fact]
        public void ThePanelShowsTheSavedQuestsCountsTheNewOnesAndATakenQuestLeavesTheSave()
        {
            var scene = AddItemsTests.World();
            var data = scene.Resolve<IDataService>();
            data.Save("QuestsInProgress", JsonConvert.SerializeObject(new QuestsJson { Quests = new List<QuestJson> { Quest("camp", QuestsNewManager.State.New), Quest("fish", QuestsNewManager.State.Done) } }));
            var manager = scene.Resolve<QuestsNewManager>();
            manager.Initialize();
            manager.Listen();

            var view = scene.Resolve<UINewQuestsPanel>();
            Assert.Equal("1", view.AlertCount.text);
            // The panel's rows are private, so they are read through reflection on "_panels".
            // Renaming that field breaks the test when it runs, not when it compiles.
            var rows = (List<UIQuestSubPanel>)typeof(UINewQuestsPanel).GetField("_panels", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Assert.Equal(2, rows.Count);

            // The done quest is shown first; its take button drops it from the quests in progress.
            Taps.Tap((UISimpleButton)typeof(UIQuestSubPanel).GetField("_takeReward", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rows[0]));

            // The save is read back as JSON after the tap: "camp" stays and "fish" is gone.
            var saved = JsonConvert.DeserializeObject<QuestsJson>(data.Load<string>("QuestsInProgress"));
            Assert.Equal(new[] { "camp" }, saved.Quests.Select(q => q.Uid));
        }
    }
}
