/*
 * Tests the BrisaFen library through its public calls: console logging with a priority filter and
 * an indent, null-argument checks that report through the console, prefab override bookkeeping,
 * and prefab asset lookup with reference sets. LogSince captures the console output, and the tests
 * compare it line by line, so each expected string pins the exact kind prefix, indent and newline
 * layout. The constructor resets the console's static filter and indent and clears the prefab
 * asset lookup. xunit builds a new instance for every test, so each test starts from the same Low
 * filter, zero indent and no lookup, whatever an earlier test changed.
 */
using System.Linq;
using BrisaFen;
using BrisaFen.Editor.Prefabs;
using BrisaFen.Editor.Prefabs.Overrides;
using UnityEngine;
using Xunit;

namespace Game.Tests.Library
{
    /// <summary>
    /// The library's jobs through its public calls. Console's filter and indent are global, so
    /// every test starts them afresh and the class shares the "Console" collection.
    /// </summary>
    [Collection("Console")]
    public class LibraryTests
    {
        public LibraryTests()
        {
            Console.PriorityFilter = Console.Priority.Low;
            Console.Indent = 0;
            // The prefab test installs a lookup delegate on this static, so clearing it here keeps
            // that lookup from answering in any other test.
            Prefab.GetAssetForPrefab = null;
        }

        [Fact]
        public void Console_writes_every_kind_through_Debug_with_the_indent()
        {
            // Lines holds only what is logged while this object lives, and disposing it at the end
            // of the test ends the capture.
            using var log = new LogSince();
            // With indent 2 the text is shifted two spaces after any kind prefix. A plain log
            // becomes "  log", and a warning becomes "Warning: " followed by "  warning", which
            // makes three spaces in total.
            Console.Indent = 2;
            Console.Log("log");
            Console.LogWarning("warning");
            Console.LogErrorFormat("error {0}", 7);
            // This line is matched with StartsWith because only the exception's type and message
            // are fixed; the rest of the line is not compared.
            Console.LogException(new System.InvalidOperationException("broken"));

            var lines = log.Lines;
            Assert.Contains("  log", lines);
            Assert.Contains("Warning:   warning", lines);
            Assert.Contains("Error:   error 7", lines);
            Assert.Contains(lines, l => l.StartsWith("Error:   System.InvalidOperationException: broken"));
        }

        [Fact]
        public void Trace_reports_a_null_argument_by_index_and_name_and_passes_set_ones()
        {
            using var log = new LogSince();
            // Arguments come as value/name pairs. All three values are set here, so nothing at all
            // is logged.
            Trace.AssertArgumentNotNull("a", "first", new object(), "second", 3, "third");
            Assert.Empty(log.Lines);

            // The third pair's value is null, so two errors follow. The first gives its pair index
            // 2 and the declared type System.String, which comes from the cast; the second gives
            // the name "third".
            Trace.AssertArgumentNotNull("a", "first", new object(), "second", (string)null, "third");

            // Only error lines are kept, because the check can log other lines as well, such as
            // the filter notice seen in the unnamed-check test below.
            var errors = log.Lines.Where(l => l.StartsWith("Error: ")).ToList();
            Assert.Equal(new[]
            {
                "Error: ArgumentException: \nIndex : 2\nType : System.String",
                "Error: ArgumentNullException: \nName: third"
            }, errors);
        }

        [Fact]
        public void PrefabOverrides_adds_finds_and_removes_component_and_property_overrides()
        {
            // Door is parented under Root, and the overrides component lives on Root, so the
            // override records Door by its name relative to the root.
            var root = new GameObject("Root");
            var door = new GameObject("Door");
            door.transform.SetParent(root.transform);
            var overrides = root.AddComponent<PrefabOverrides>();

            // A component override and a property override on the same transform share one object
            // entry, which is why Objects.Single() holds below.
            var component = overrides.AddComponentOverride(door.transform);
            var property = overrides.AddPropertyOverride(door.transform, "m_LocalPosition");

            Assert.Equal("Door", overrides.Objects.Single().Target);
            Assert.Same(component, overrides.GetComponentOverride(door.transform));
            Assert.Same(property, overrides.GetPropertyOverride(door.transform, "m_LocalPosition"));
            // Remove returns true when the entry was present. The property is removed first, then
            // the component, and after each removal the matching lookup returns null.
            Assert.True(overrides.Remove(property));
            Assert.Null(overrides.GetPropertyOverride(door.transform, "m_LocalPosition"));
            Assert.True(overrides.Remove(component));
            Assert.Null(overrides.GetComponentOverride(door.transform));
        }

        [Fact]
        public void Prefab_finds_its_asset_gives_an_instance_its_own_guid_and_keeps_references()
        {
            var asset = new GameObject("CrateAsset");
            // The lookup returns the asset only for the guid "crate" and null for any other guid.
            Prefab.GetAssetForPrefab = guid => guid == "crate" ? asset : null;
            var crate = new GameObject("Crate");
            var prefab = crate.AddComponent<Prefab>();
            Placeholders.Fill(prefab); // as Unity's deserialization: an empty reference collection
            // OverrideAsset points the prefab at the guid "crate", so Asset resolves through the
            // lookup installed above.
            prefab.OverrideAsset("crate");

            // CreateGuid gives the instance its own PrefabGuid. Asset still resolves to the same
            // object afterwards, so the asset reference is kept apart from the instance's new
            // guid.
            prefab.CreateGuid();

            Assert.Same(asset, prefab.Asset);
            Assert.NotEqual("crate", prefab.PrefabGuid);
            Assert.Equal(prefab.PrefabGuid, prefab.ObjectGuid.Value);
            // ToString is built as "Prefab+", then the GameObject's name, then the instance guid
            // in parentheses.
            Assert.Equal("Prefab+Crate(" + prefab.PrefabGuid + ")", prefab.ToString());
            var lid = new GameObject("Lid");
            // ReferenceCollection behaves as a set: adding the same object a second time returns
            // false, and the count stays at 1.
            Assert.True(prefab.ReferenceCollection.Add(lid));
            Assert.False(prefab.ReferenceCollection.Add(lid));
            Assert.Equal(1, prefab.ReferenceCollection.Count);
        }

        // The rules the jobs rest on.

        [Fact]
        public void Named_check_of_a_null_logs_the_indexed_and_the_named_error_and_leaves_the_filter_Low()
        {
            using var log = new LogSince();
            // The filter is raised to High before the check, yet both errors still appear.
            // Afterwards the filter reads Low, so a named check leaves the filter at Low when it
            // returns.
            Console.PriorityFilter = Console.Priority.High;

            // With a single value and no pair list, the index is reported as -1 and the type is
            // taken from the generic argument.
            Trace.AssertArgumentNotNull<GameObject>(null, "target");

            Assert.Equal(new[]
            {
                "Error: ArgumentException: \nIndex : -1\nType : UnityEngine.GameObject",
                "Error: ArgumentNullException: \nName: target"
            }, log.Lines);
            Assert.Equal(Console.Priority.Low, Console.PriorityFilter);
        }

        [Fact]
        public void Unnamed_check_of_a_null_leaves_the_filter_Medium_so_later_Low_messages_drop()
        {
            using var log = new LogSince();
            // The unnamed check logs a "PriorityFilter Low" line before its error and leaves the
            // filter at Medium. The Low-priority log that follows is therefore dropped and never
            // appears in Lines.
            Trace.AssertArgumentNotNull<GameObject>(null);
            Console.Log("after the check");

            Assert.Equal(new[]
            {
                "PriorityFilter Low",
                "Error: ArgumentException: \nIndex : -1\nType : UnityEngine.GameObject"
            }, log.Lines);
            Assert.Equal(Console.Priority.Medium, Console.PriorityFilter);
        }

        [Fact]
        public void An_empty_name_is_reported_and_skips_the_named_null_errors()
        {
            using var log = new LogSince();
            // The null value in pair 1 has an empty name. The indexed error is logged as usual,
            // but the named ArgumentNullException is replaced by a report that the name is null or
            // empty.
            Trace.AssertArgumentNotNull("a", "", (object)null, "second");

            var errors = log.Lines.Where(l => l.StartsWith("Error: ")).ToList();
            Assert.Equal(2, errors.Count);
            Assert.StartsWith("Error: ArgumentException: \nIndex : 1", errors[0]);
            Assert.StartsWith("Error: ArgumentException: \nNames should not be Null or Empty", errors[1]);
        }

        [Fact]
        public void Console_drops_messages_below_the_filter_and_indents_every_line()
        {
            using var log = new LogSince();
            // At a Medium filter, Log and LogFormat with no priority given are dropped, while the
            // warning sent at Medium passes.
            Console.PriorityFilter = Console.Priority.Medium;
            Console.Log("low");
            Console.LogFormat("low {0}", 1);
            Console.LogWarning("medium", Console.Priority.Medium);
            Console.Indent = 4;
            // The indent is applied after every newline, not only at the start. With indent 4,
            // "a\nb" becomes "    a\n    b" after the "Error: " prefix.
            Console.LogError("a\nb", Console.Priority.High);

            Assert.Equal(new[] { "Warning: medium", "Error:     a\n    b" }, log.Lines);
        }

        [Fact]
        public void ComponentOverride_Add_of_a_path_already_there_returns_the_first_entry()
        {
            var target = new GameObject("Box");
            // The component override is built directly on the box's transform with index 0,
            // without any PrefabOverrides component.
            var component = new ComponentOverride(target.transform, 0);
            var first = component.Add(new PropertyOverride("m_Size"));

            // A second Add with a path already present returns the first entry instead of storing
            // a new one, so PropertyCount stays at 1.
            var second = component.Add(new PropertyOverride("m_Size"));

            Assert.Same(first, second);
            Assert.Equal(1, component.PropertyCount);
        }

        [Fact]
        public void UpdateAll_drops_an_override_whose_object_is_gone_and_refinds_components_by_type_and_index()
        {
            var root = new GameObject("Root");
            var door = new GameObject("Door");
            var lamp = new GameObject("Lamp");
            door.transform.SetParent(root.transform);
            lamp.transform.SetParent(root.transform);
            // Door carries two components of the same type. The override targets the second one,
            // which is index 1 among components of that type.
            door.AddComponent<ModelModification>();
            var second = door.AddComponent<ModelModification>();
            var overrides = root.AddComponent<PrefabOverrides>();
            var component = overrides.AddComponentOverride(second);
            overrides.AddComponentOverride(lamp.transform);

            // Lamp is destroyed before the update, so its override has no object left and is
            // dropped.
            Object.Destroy(lamp);
            // UpdateAll rebuilds each remaining entry. Door's path becomes ["Door"], and the
            // component is found again as the second of its type, so Index stays 1 and the same
            // component is still the Target and still registered.
            overrides.UpdateAll();

            Assert.Equal(new[] { "Door" }, overrides.Objects.Select(o => o.Target));
            Assert.Equal(new[] { "Door" }, overrides.Objects[0].GuidPath);
            Assert.Equal(1, component.Index);
            Assert.Same(second, component.Target);
            Assert.True(PrefabOverride.IsRegistered(second));
        }

#pragma warning disable CS0612 // the older format, kept for conversion
        [Fact]
        public void Older_format_entries_are_converted_on_the_first_add_and_found_by_the_new_lookups()
        {
            var root = new GameObject("Root");
            var door = new GameObject("Door");
            door.transform.SetParent(root.transform);
            var overrides = root.AddComponent<PrefabOverrides>();
            Placeholders.Fill(overrides); // as Unity's deserialization: an empty older-format list
            // This builds an entry in the older format: the target is set to Door, the component
            // is named by its type string, and a property m_LocalScale is added.
            var old = new PrefabOverrideObject();
            old.SetTarget(door);
            var oldComponent = old.AddComponent(door.transform.GetType().ToString());
            oldComponent.Target = door.transform;
            var oldProperty = oldComponent.AddProperty("m_LocalScale");
            overrides.GetCompatibilityOverrides().Add(old);

            // The first add converts the older entries, so the door's entry it returns is the
            // converted one rather than a fresh one. The new lookup then returns the very property
            // object created in the older format.
            var found = overrides.AddObjectOverride(door);

            Assert.Same(found, overrides.Objects.Single());
            Assert.Same(oldProperty, overrides.GetPropertyOverride(door.transform, "m_LocalScale"));
        }
#pragma warning restore CS0612
    }
}
