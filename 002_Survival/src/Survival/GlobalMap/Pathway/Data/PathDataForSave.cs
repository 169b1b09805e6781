/*
 * Wraps the journey list in an array field so it can be serialized, and converts it back to a
 * list.
 */
namespace Survival.GlobalMap.Pathway.Data {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Survival.GlobalMap.Data;
    using UnityEngine;

    [Serializable]
    public class PathDataForSave {
        public PathData[] Datas;

        public PathDataForSave() {
        }

        public PathDataForSave(List<PathData> datas) {
            Set(datas);
        }

        public List<PathData> Get() {
            // A null array, as after deserializing data without it, yields an empty list instead
            // of throwing.
            return (Datas ?? new PathData[] {}).ToList();
        }

        public void Set(List<PathData> datas) {
            Datas = datas.ToArray();
        }
    }
}
