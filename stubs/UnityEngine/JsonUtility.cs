// Stand-in for UnityEngine.JsonUtility (Unity engine), done by Newtonsoft.Json with Unity's rules: only the fields
// Unity serializes (public or [SerializeField]; not [NonSerialized], static or readonly), never properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        class UnityFields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var fields = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                     && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                    fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))));
                // The engine's own components keep their settings (a collider's size) as Unity serializes them.
                if (typeof(Collider).IsAssignableFrom(objectType))
                    fields.AddRange(objectType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(p => p.CanWrite));
                // A transform keeps its local place, turn and scale; a UI element its layout too.
                else if (typeof(Transform).IsAssignableFrom(objectType))
                    fields.AddRange(objectType.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => new[] {
                        "localPosition", "localRotation", "localScale", "anchoredPosition", "sizeDelta", "anchorMin", "anchorMax", "pivot" }.Contains(p.Name)));
                return fields;
            }

            /// <summary>Unity keeps arrays and lists as lists; a class of the game is its fields, even one that can be enumerated.</summary>
            protected override JsonContract CreateContract(Type objectType)
            {
                if (objectType.IsClass && !objectType.IsArray && typeof(System.Collections.IEnumerable).IsAssignableFrom(objectType)
                    && objectType.Namespace?.StartsWith("System") != true && objectType != typeof(string))
                    return CreateObjectContract(objectType);
                return base.CreateContract(objectType);
            }

            /// <summary>Unity makes a serialized class that has no parameterless constructor without running one.</summary>
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && objectType.IsClass && !objectType.IsAbstract && objectType.IsSerializable)
                {
                    contract.DefaultCreator = () => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(objectType);
                    contract.OverrideCreator = null;
                }
                return contract;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFields(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, Settings);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            return JsonConvert.DeserializeObject(json, type, Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
        }

        /// <summary>The game's data files: a Unity object in them ({} with its fields) is a new blank object made by <paramref name="blank"/>;
        /// a GameObject's fields name the components it holds, and an object of an abstract component kind names its own.</summary>
        internal static void FromJsonOverwrite(string json, object objectToOverwrite, Func<Type, string, Object> blank)
        {
            var settings = new JsonSerializerSettings
            {
                ContractResolver = Settings.ContractResolver,
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Converters = { new BlankObjects(blank) }
            };
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }

        class BlankObjects : JsonConverter
        {
            readonly Func<Type, string, Object> _blank;
            public BlankObjects(Func<Type, string, Object> blank) { _blank = blank; }
            public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
            public override bool CanWrite { get { return false; } }
            static Type Type(string name) => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                // A field of an abstract component type is a part of the prefab holding the component its data names.
                var blank = _blank(objectType, reader.Path) ?? (typeof(Component).IsAssignableFrom(objectType) ? _blank(typeof(GameObject), reader.Path) : null);
                var data = Newtonsoft.Json.Linq.JObject.Load(reader);
                // A part of the prefab: {"Namespace.Component": {its fields}} puts that component on it (a component's part too).
                var go = blank as GameObject ?? (data.Properties().Any() && data.Properties().All(p => Type(p.Name) != null) ? (blank as Component)?.gameObject : null);
                if (go == null)
                {
                    serializer.Populate(data.CreateReader(), blank);
                    return blank;
                }
                Parts(data, go, serializer);
                return objectType == typeof(GameObject) ? go : go.GetComponent(objectType);
            }

            /// <summary>A part of the prefab: {"Namespace.Component": {its fields}} puts that component on it; {"Name": {...}} a child of that name;
            /// "layer": "Name" its layer.</summary>
            internal static void Parts(Newtonsoft.Json.Linq.JObject parts, GameObject go, JsonSerializer serializer)
            {
                foreach (var part in parts.Properties())
                {
                    var type = Type(part.Name);
                    if (type != null) serializer.Populate(part.Value.CreateReader(), go.GetComponent(type) ?? go.AddComponent(type));
                    else if (part.Name == "layer") go.layer = LayerMask.NameToLayer((string)part.Value);
                    else
                    {
                        var child = new GameObject(part.Name) { IsAsset = go.IsAsset };
                        child.transform.SetParent(go.transform, false);
                        Parts((Newtonsoft.Json.Linq.JObject)part.Value, child, serializer);
                    }
                }
            }
        }

        /// <summary>A shipped prefab's data: the components it holds and its children (see <see cref="BlankObjects"/>).</summary>
        internal static void FillGameObject(string json, GameObject go, Func<Type, string, Object> blank)
        {
            var serializer = JsonSerializer.Create(new JsonSerializerSettings
            {
                ContractResolver = Settings.ContractResolver,
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Converters = { new BlankObjects(blank) }
            });
            BlankObjects.Parts(Newtonsoft.Json.Linq.JObject.Parse(json), go, serializer);
        }
    }
}
