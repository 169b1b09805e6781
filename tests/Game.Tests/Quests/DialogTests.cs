using System.Collections.Generic;
using System.Reflection;
using DefaultNamespace.ModernDialogs;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Interface.Window;
using Start;
using Statistics.Signals;
using UnityEngine;
using Xunit;

namespace Game.Tests.Quests
{
    public class DialogTests
    {
        [Fact]
        public void AStatisticOpensItsDialogUnlessDialogsAreOff()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var happened = container.Resolve<StatisticsHappened>();
            // The dialogs' asset holds one dialog.
            var data = container.Resolve<ModernDialogData>();
            var dialogs = (List<ModernDialogValue>)typeof(ModernDialogData).GetField("_data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(data);
            dialogs.Add(new ModernDialogValue { StartKey = "kill_shark", Phrases = new List<ModernDialogPhrase> { new ModernDialogPhrase { Character = "captain", Text = "well_done" } } });
            var window = container.Resolve<ModernDialogWindowManager>();

            container.Resolve<ModernDialogListener>().DisableDialogs(true);
            happened.Invoke("kill_shark", 1);
            Assert.False(window.IsShown);

            container.Resolve<ModernDialogListener>().DisableDialogs(false);
            happened.Invoke("kill_bird", 1);
            happened.Invoke("kill_shark", 1);
            Assert.True(window.IsShown);
        }
    }
}
