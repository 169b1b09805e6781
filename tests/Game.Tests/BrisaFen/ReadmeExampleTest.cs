using BrisaFen;
using BrisaFen.Editor.Prefabs;
using UnityEngine;
using Xunit;

namespace Game.Tests.Library
{
    /// <summary>
    /// Runs the README's "Library example" lines as they stand there and checks the output its
    /// comments show.
    /// </summary>
    [Collection("Console")]
    public class ReadmeExampleTest
    {
        [Fact]
        public void The_README_library_example_runs_and_prints_what_it_shows()
        {
            Console.PriorityFilter = Console.Priority.Low;
            Console.Indent = 0;
            using var log = new LogSince();

            // README "## Library example", from here:
            var root = new GameObject("Root");
            var door = new GameObject("Door");
            door.transform.SetParent(root.transform);

            Console.Indent = 2;                                        // logging
            Console.Log("Root\nDoor");                                 // "  Root\n  Door"
            Console.Indent = 0;

            Trace.AssertArgumentNotNull<GameObject>(null, "door");     // argument checks
            // "PriorityFilter Low"
            // "Error: ArgumentException: \nIndex : -1\nType : UnityEngine.GameObject"
            // "Error: ArgumentNullException: \nName: door"

            var overrides = root.AddComponent<PrefabOverrides>();      // prefab overrides
            overrides.AddComponentOverride(door.transform);
            var property = overrides.AddPropertyOverride(door.transform, "m_LocalPosition");
            Console.Log(overrides.Objects[0].Target + ": " + property.PropertyPath); // "Door: m_LocalPosition"

            Console.Log(new PrefabAsset().ToJson());                   // prefab records: "{"references": {}}"
            // README example ends here.

            Assert.Equal(new[]
            {
                "  Root\n  Door",
                "PriorityFilter Low",
                "Error: ArgumentException: \nIndex : -1\nType : UnityEngine.GameObject",
                "Error: ArgumentNullException: \nName: door",
                "Door: m_LocalPosition",
                "{\"references\": {}}"
            }, log.Lines);
        }
    }
}
