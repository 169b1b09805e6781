/*
 * Stores the environment list under a single key through IDataService and reads it back. Save
 * turns each EnvironmentValue into a serializable Value holding its prefab name, scale, yaw, and
 * position minus the FlyView origin. Load returns null when no ListValue is stored; otherwise it
 * returns fresh EnvironmentValues whose Object is null, for EnvironmentGenerator to instantiate.
 */
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Environment
{
    public class EnvironmentSaver
    {
        private const string SAVE_KEY = "environment.saver";

        [Inject] private readonly IDataService _dataService;
        [Inject] private readonly FlyView _flyView;

        public void Save(List<EnvironmentValue> objects)
        {
            var list = new ListValue();
            // Example: with the FlyView origin at (100, 0, 0), an object at (130, 0.3, 5) is
            // stored as (30, 0.3, 5).
            list.Set(objects, _flyView.origin.position);
            _dataService.Save(SAVE_KEY, list);
        }
        
        public List<EnvironmentValue> Load()
        {
            var list = new ListValue();
            var data = _dataService.Load<ListValue>(SAVE_KEY, null);

            // A null or differently typed result falls through to null, which EnvironmentGenerator
            // treats as having no save.
            if(data is ListValue listData)
                return listData.Get();

            return null;
        }

        private class ListValue
        {
            public List<Value> Values;

            public void Set(List<EnvironmentValue> objects, Vector3 shift)
            {
                Values = new List<Value>();
                foreach (var obj in objects)
                {
                    Values.Add(new Value()
                    {
                        Prefab = obj.PrefabName,
                        Position = obj.Position - shift,
                        Scale = obj.Scale,
                        Angle = obj.Angle
                    });
                }
            }

            /// <summary>
            /// Positions come back as stored, still relative to the origin at save time, and Object
            /// stays null.
            /// </summary>
            public List<EnvironmentValue> Get()
            {
                var list = new List<EnvironmentValue>();
                Values.ForEach(x => { list.Add(new EnvironmentValue
                {
                    PrefabName = x.Prefab,
                    Position = x.Position,
                    Scale = x.Scale,
                    Angle = x.Angle,
                }); });
                return list;
            }
        }
        

        [System.Serializable]
        private class Value
        {
            public string Prefab;
            public Vector3 Position;
            public float Scale;
            public float Angle;
        }
    }
}
