/*
 * Lays random drop containers around the DropGeneratorComponent points inside a place. Generate
 * takes either the points saved under the place's unique key or the place's child points. It
 * splits them into random groups and makes a random number of containers near points of each
 * group. Destroy saves the remaining points under that key, and closing a container removes the
 * saver's entry for its point, so the saved set is what a later Generate with that key uses.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace;
using DropContainers;
using DropContainers.Models;
using DropContainers.Resource;
using UnityEngine;
using Zenject;

namespace Data.Location
{
    public class DropGeneratorForPlaces : IDropGenerator
    {
        private readonly DropContainersData _dropContainersData;
        private readonly global::Data.Location.Data.DropGeneratorData _data;
        private readonly DropContainerManager _dropContainerManager;
        private readonly DropGeneratorSaver _saver;
        
        public void Generate(GameObject go, string unique)
        {
            // The drop data is the location's (its LocationUid, the place's name); a place without any lays no drop.
            var info = _data.Get(go.name);
            if (info == null) return;

            // Points saved under this key take the place of the prefab's children.
            if (_saver.TryGetData(unique, out var components))
            {
                GenerateAfterLoad(unique, info, components);
                return;
            }

            Generate(unique, info, _dropContainersData.GetData(), new List<DropGeneratorComponent>(go.GetComponentsInChildren<DropGeneratorComponent>()));
        }

        private void GenerateAfterLoad(string unique, global::Data.Location.Data.DropGeneratorValue info, List<DropGeneratorComponent> components)
        {
            Generate(unique, info, _dropContainersData.GetData(), components);
        }

        private void Generate(string unique, global::Data.Location.Data.DropGeneratorValue info, List<DropContainerModel> drops, List<DropGeneratorComponent> components)
        {
            // GetGroups drains the list it is given, so the saved list or the fresh copy is empty
            // afterwards.
            var groups = GetGroups(components, info.MaxInGroup);
        
            foreach (var group in groups)
            {
                // The int Range excludes its upper bound, so a group of 3 points yields 0, 1 or 2
                // containers, and a group of one never yields any.
                var count = UnityEngine.Random.Range(0, group.Count);

                for (int i = 0; i < count; i++)
                {
                    // Points are picked with repeats allowed, so two containers can share one
                    // point.
                    Create(unique, group.RandomChoice(), drops);
                }
            }
        }

        private void Create(string unique, DropGeneratorComponent component, List<DropContainerModel> drops)
        {
            // A spot within 3 units of the point is drawn and GetPlace gives its height; negative
            // results are rejected and the spot is drawn again.
            var position = component.transform.GetRandomPosition(3f);
            var place = DropGeneratorComponent.GetPlace(position);

            while (place < 0)
            {
                position = component.transform.GetRandomPosition(3f);
                place = DropGeneratorComponent.GetPlace(position);
            }

            // Only the height is replaced; x and z stay as drawn.
            position = position.Set(y: place);

            // A spot at the origin is redrawn too, keeping the height found above without asking
            // GetPlace again.
            while (position.Equals(new Vector3(0, 0, 0)))
            {
                position = component.transform.GetRandomPosition(3f);
                position = position.Set(y: place);
            }

            var drop = GetRandomDrop(drops);

            // The opening callback does nothing; closing goes to OnCloseDropContainer, and unique
            // ties the container to its place.
            _dropContainerManager.Create(position, "sand", drop, (_, _) => { }, OnCloseDropContainer, unique);
        }
        
        private DropContainerModel GetRandomDrop(List<DropContainerModel> drops)
        {
            var drop = drops.RandomChoice();

            // Models flagged IsOnlyAction are redrawn, so drops must hold at least one model
            // without that flag or the loop does not end.
            while (drop.IsOnlyAction)
            {
                drop = drops.RandomChoice();
            }

            return drop;
        }

        private List<List<DropGeneratorComponent>> GetGroups(List<DropGeneratorComponent> components, int maxInGroup)
        {
            var groups = new List<List<DropGeneratorComponent>>();
        
            // Null entries are dropped first so none is put into a group.
            components.RemoveAll(x => x == null);
        
            while (components.Count > 0)
            {
                // Group size runs from 1 to maxInGroup-1: with maxInGroup 4, Range(0, 4) gives
                // 0..3 and Max lifts 0 to 1; with maxInGroup 1 or less it is always 1.
                var randomLengthGroup = Mathf.Max(1, UnityEngine.Random.Range(0, maxInGroup));
            
                var group = new List<DropGeneratorComponent>();
            
                for (int i = 0; i < randomLengthGroup; i++)
                {
                    // The last group may come out smaller when the points run out.
                    if (components.Count == 0) break;
                
                    var component = components.RandomChoice();
                    group.Add(component);
                    components.Remove(component);
                }
            
                groups.Add(group);
            }

            return groups;
        }

        private void OnCloseDropContainer(GameObject go, Container container)
        {
            // The saver entry is removed by the container's DropGeneratorPoint, not by the place's
            // unique key.
            _saver.Remove(container.Cache.DropGeneratorPoint);
        }
        
        public void Destroy(GameObject go, string unique)
        {
            // Saves the points still under the place so the next Generate with the same key uses
            // them.
            _saver.Save(unique, new List<DropGeneratorComponent>(go.GetComponentsInChildren<DropGeneratorComponent>()));
        }
    }
}
