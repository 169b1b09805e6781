using System;
using System.Collections.Generic;
using System.Linq;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Data
{
    public class NewBuildData : ScriptableObject
    {
        /// <summary>
        /// The placed constructions whose box overlaps the box of the given size centred on position.
        /// </summary>
        public List<NewBuildValue> Collide(Vector3 position, Vector3 size)
        {
            var box = new Bounds(position, size);
            return NewCache.AllNewBuilds.Values.Where(x => new Bounds(x.Position, x.Scale).Intersects(box)).ToList();
        }

        /// <summary>
        /// Days a wrecked construction waits before it can be revived.
        /// </summary>
        public int CountDaysWaitingForRevive;

        /// <summary>
        /// The placed constructions in placing order.
        /// </summary>
        public List<NewBuildValue> Keys() => NewCache.AllNewBuilds.Values.ToList();

        public List<NewBuildValue> Type(NewConstructionTypes type) => Type((int)type);

        public List<NewBuildValue> Type(int type) => Keys().FindAll(x => x.Type == type);

        /// <summary>
        /// The construction the object belongs to (the object itself or one of its parents), or null.
        /// </summary>
        public NewBuildValue GetValueByGameObject(GameObject go)
        {
            for (var t = go != null ? go.transform : null; t != null; t = t.parent)
                if (NewCache.AllNewBuilds.TryGetValue(t.gameObject, out var value))
                    return value;
            return null;
        }

        public List<NewBuildValue> ToBuildingValue(Collider[] colliders) =>
            colliders.Select(x => GetValueByGameObject(x.gameObject)).Where(x => x != null).Distinct().ToList();

        public IEnumerable<KeyValuePair<GameObject, NewBuildValue>> GroupByX() =>
            NewCache.AllNewBuilds.OrderBy(x => x.Value.Position.x);

        /// <summary>
        /// The constructions whose position lies in the box between the two corners.
        /// </summary>
        public List<NewBuildValue> GetTile(Vector3 from, Vector3 to)
        {
            var box = new Bounds();
            box.SetMinMax(Vector3.Min(from, to), Vector3.Max(from, to));
            return Keys().FindAll(x => box.Contains(x.Position));
        }

        /// <summary>
        /// No construction's box holds the point.
        /// </summary>
        public bool IsEmpty(Vector3 position) => !NewCache.AllNewBuilds.Values.Any(x => new Bounds(x.Position, x.Scale).Contains(position));

        public bool IsEmptyWithScale(Vector3 position, Vector3 size) => Collide(position, size).Count == 0;

        /// <summary>
        /// The heights of the constructions standing in the column of the given footprint, at any height.
        /// </summary>
        public List<float> FloorDataWithScale(Vector3 position, Vector3 scale) =>
            Column(position, scale).Select(x => x.Position.y).ToList();

        /// <summary>
        /// As for a square footprint of that width.
        /// </summary>
        public List<float> FloorDataWithScale(Vector3 position, float scale) => FloorDataWithScale(position, new Vector3(scale, scale, scale));

        public List<float> PreviousFloorDataWithScale(Vector3 position, Vector3 scale) => FloorDataWithScale(position, scale);

        public List<float> PreviousFloorDataWithScaleForWall(Vector3 position, Vector3 scale) => FloorDataWithScale(position, scale);

        /// <summary>
        /// As for a wall, leaving out the ground (height 0).
        /// </summary>
        public List<float> PreviousFloorDataWithScaleForWallNotEmptyOP(Vector3 position, Vector3 scale) =>
            FloorDataWithScale(position, scale).FindAll(x => !x.CheckZero());

        /// <summary>
        /// The constructions standing in the column of the point, whatever their size.
        /// </summary>
        public List<NewBuildValue> FloorDataWithScale1(Vector3 position) => Column(position, Vector3.zero);

        public List<NewBuildValue> FloorDataWithScale2(Vector3 position) => FloorDataWithScale1(position);

        /// <summary>
        /// The heights of the constructions standing in the column of the point.
        /// </summary>
        public List<float> FloorDataAngled(Vector3 position) => FloorDataWithScale1(position).Select(x => x.Position.y).ToList();

        /// <summary>
        /// The constructions at that height, grouped by their type.
        /// </summary>
        public IEnumerable<List<NewBuildValue>> GetDataKeyForBuildingWithListForData(float height) =>
            Keys().FindAll(x => x.Position.y.Equal(height)).GroupBy(x => x.Type).Select(x => x.ToList());

        /// <summary>
        /// Hides the renderers of the constructions the predicate picks, so the preview shows through them.
        /// </summary>
        public void SetAABBRenderer(Func<NewBuildValue, bool> predicate)
        {
            foreach (var pair in NewCache.AllNewBuilds.Where(x => x.Key != null && predicate(x.Value)))
            foreach (var renderer in pair.Key.GetComponentsInChildren<Renderer>())
                renderer.enabled = false;
        }

        public bool CheckAABBRendererScale(Func<NewBuildValue, bool> predicate) => NewCache.AllNewBuilds.Values.Any(predicate);

        public bool CheckAABBRendererPosition(Func<NewBuildValue, bool> predicate) => NewCache.AllNewBuilds.Values.Any(predicate);

        private List<NewBuildValue> Column(Vector3 position, Vector3 scale) =>
            Keys().FindAll(x => Mathf.Abs(x.Position.x - position.x) < (x.Scale.x + scale.x) / 2
                                && Mathf.Abs(x.Position.z - position.z) < (x.Scale.z + scale.z) / 2);

        /// <summary>
        /// The constructions' designer data.
        /// </summary>
        public NewConstructions Data;
    }
}
