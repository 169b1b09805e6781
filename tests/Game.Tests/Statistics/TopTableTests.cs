/*
 * Tests the leaderboard client against a server that is a temporary folder. Server builds a fresh
 * container whose settings point TopTableIOServer at that folder's file URI. Each test writes the
 * files its requests read under raft/player or raft/tournament, calls the client, then steps
 * frames so the callbacks can run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DefaultNamespace;
using DefaultNamespace.IO;
using Other;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Statistics
{
    public class TopTableTests
    {
        // The leaderboard server: a folder of this machine the settings point at.
        private static (ITopTableIO, string) Server()
        {
            EngineLoop.Reset();
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "raft", "player"));
            Directory.CreateDirectory(Path.Combine(folder, "raft", "tournament"));
            var settings = ScriptableObject.CreateInstance<ExtraSettings>();
            // The settings have no setter, so the private server name is written by reflection;
            // the folder and a trailing slash become an absolute file URI, so that paths added
            // after it land inside the folder.
            typeof(ExtraSettings).GetField("_serverName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(settings, new Uri(folder + "/").AbsoluteUri);
            var container = new DiContainer();
            container.Bind<ExtraSettings>().FromInstance(settings).AsSingle();
            container.Bind<UnityHelper>().FromNewComponentOnNewGameObject().AsSingle();
            container.Bind<ITopTableIO>().To<TopTableIOServer>().AsSingle();
            return (container.Resolve<ITopTableIO>(), folder);
        }

        /// <summary>
        /// Replies come back over frames, not during the call, so each test gives its requests five
        /// frames before checking.
        /// </summary>
        private static void Frames()
        {
            for (var i = 0; i < 5; i++)
                EngineLoop.Frame();
        }

        [Fact]
        public void TheGlobalTableComesFromTheServerBestFirst()
        {
            var (io, folder) = Server();
            File.WriteAllText(Path.Combine(folder, "raft", "player", "top"),
                "{\"List\":[{\"id\":7,\"name\":\"Ann\",\"score\":90},{\"id\":3,\"name\":\"Bo\",\"score\":40}]}");
            List<TopTableValue> table = null;
            // Starting at Error means the Ok assert also proves the callback ran.
            var answer = TopTableIOResult.Error;

            io.GetGlobalTable((list, result) => (table, answer) = (list, result));
            Frames();

            Assert.Equal(TopTableIOResult.Ok, answer);
            Assert.Equal(new[] { "Ann", "Bo" }, table.ConvertAll(x => x.Name));
            // Places follow the served order from 1: Ann (90) is 1 and Bo (40) is 2.
            Assert.Equal(new[] { 1, 2 }, table.ConvertAll(x => x.Place));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ANewPlayerGetsTheIdAndPasswordTheServerMade()
        {
            var (io, folder) = Server();
            File.WriteAllText(Path.Combine(folder, "raft", "player", "generate"), "{\"id\":12,\"name\":\"Ann\",\"password\":\"pw\"}");
            UserData user = null;
            string password = null;

            io.CreateId("Ann", (data, pass, result) => (user, password) = (data, pass));
            Frames();

            // The id is compared as a long, and the password shows up both on the user and as the
            // separate callback argument.
            Assert.Equal((12L, "pw", "pw"), (user.Id, user.Password, password));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ATableAskedWhileATournamentStartsWaitsForItAndIsDroppedWhenTheStartFails()
        {
            var (io, folder) = Server();
            File.WriteAllText(Path.Combine(folder, "raft", "tournament", "top"), "{\"List\":[{\"id\":7,\"name\":\"Ann\",\"score\":5}]}");
            var user = new UserData { Id = 7, Password = "p" };
            var started = new List<TopTableIOResult>();
            var tables = new List<TopTableIOResult>();

            // There is no start file yet, so the start reports Error, and the table asked behind
            // it gets no callback at all.
            io.StartTournament(2, 24, user, started.Add);
            io.GetTournamentTable(2, (list, result) => tables.Add(result));
            Frames();

            Assert.Equal(new[] { TopTableIOResult.Error }, started);
            Assert.Empty(tables);

            // An empty start file is enough for the start to succeed; the table asked after it
            // then answers Ok.
            File.WriteAllText(Path.Combine(folder, "raft", "tournament", "start"), "");
            io.StartTournament(2, 24, user, started.Add);
            io.GetTournamentTable(2, (list, result) => tables.Add(result));
            Frames();

            // The index is 1 because the failed first start's Error is still at index 0.
            Assert.Equal(TopTableIOResult.Ok, started[1]);
            Assert.Equal(new[] { TopTableIOResult.Ok }, tables);
            Directory.Delete(folder, true);
        }
    }
}
