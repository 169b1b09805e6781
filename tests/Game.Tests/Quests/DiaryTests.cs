/*
 * Loads the game scene, replaces the diary records with three, and fires the journal-diary
 * statistic. The saver must then hold only JournalR2, and Camp must be listed as a theme with new
 * records. Opening the journal twice shows the record once, marks it read and clears the
 * new-record themes. The desert journal's panel, given a transform, opens Cave and marks its
 * record read.
 */
using System.Linq;
using DefaultNamespace;
using DefaultNamespace.UltraModern;
using Start;
using Statistics.Signals;
using UnityEngine;
using Xunit;

namespace Game.Tests.Quests
{
    public class DiaryTests
    {
        [Fact]
        public void AJournalStatisticTakesItsRecordWhichTheDiaryPanelShowsUnderItsThemeAndMarksRead()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // JournalR1's Diary field names JournalR2, which has Id "2" and BeginningDate 1;
            // JournalZ1 is the only Cave record.
            JsonUtility.FromJsonOverwrite("{\"_records\":[{\"Uid\":\"JournalR1\",\"Theme\":\"Camp\",\"Diary\":\"JournalR2\",\"Id\":\"1\"}," +
                "{\"Uid\":\"JournalR2\",\"Theme\":\"Camp\",\"Id\":\"2\",\"BeginningDate\":1},{\"Uid\":\"JournalZ1\",\"Theme\":\"Cave\",\"Id\":\"1\"}]}",
                container.Resolve<DiaryData>());
            var saver = container.Resolve<DiarySaver>();

            // The statistic is fired with the value 0.
            container.Resolve<StatisticsHappened>().Invoke(StatisticsNames.TheJournalDiaryReceived, 0);

            // Only JournalR2 is saved, not JournalR1 or the Cave record.
            Assert.Equal(new[] { "JournalR2" }, saver.SaveValues.Select(x => x.Uid));
            Assert.Equal(new[] { "Camp" }, container.Resolve<ThemesWithNewRecords>().Data);
            // The journal opened shows its diary panel.
            new global::Acme.Gui.Signals.OpenSignal<Survival.Windows.QuestsManager, DefaultNamespace.ModernQuestsDesertInterface.OpenJournalPanelValue>(container)
                .Fire(new DefaultNamespace.ModernQuestsDesertInterface.OpenJournalPanelValue());

            // Exactly one active record view carries JournalR2.
            Assert.Single(Object.FindObjectsOfType<DiaryRecordView>().Where(x => x.Uid == "JournalR2" && x.gameObject.activeInHierarchy));
            Assert.True(saver.IsRead("JournalR2"));
            // Opened again, the panel shows the record once (the records shown before go).
            new global::Acme.Gui.Signals.OpenSignal<Survival.Windows.QuestsManager, DefaultNamespace.ModernQuestsDesertInterface.OpenJournalPanelValue>(container)
                .Fire(new DefaultNamespace.ModernQuestsDesertInterface.OpenJournalPanelValue());
            Assert.Single(Object.FindObjectsOfType<DiaryRecordView>().Where(x => x.Uid == "JournalR2" && x.gameObject.activeInHierarchy));
            // Once shown, Camp no longer counts as having new records.
            Assert.Empty(container.Resolve<ThemesWithNewRecords>().Data);

            // The desert journal's panel lists the data's themes; a theme opened shows its records, marked read.
            var desert = container.Resolve<DesertDiaryPanelManager>();
            // The panel gets a new transform to build under before a theme is clicked.
            desert.Attach(new GameObject("desert journal").transform);
            desert.OnThemeClick("Cave");
            // JournalZ1, never received through the statistic, is in the saver's data once Cave is
            // opened, and marked read.
            Assert.Contains(saver.Data, x => x.Uid == "JournalZ1" && x.IsRead);
        }
    }
}
