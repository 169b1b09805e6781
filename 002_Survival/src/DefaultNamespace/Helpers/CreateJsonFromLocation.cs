/*
 * Writes the layout of this object's meshes to a text asset under Resources/GenerateJson, which
 * InstantiateFromJson rebuilds at runtime. GetList records the mesh name, world position, Euler
 * angles and local scale of each kept mesh. SetShift then centres the positions, and Create
 * serializes the list, logs it and saves it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace DefaultNamespace.Helpers
{
    public class CreateJsonFromLocation : MonoBehaviour
    {
        public void Create()
        {
            var json = JsonUtility.ToJson(GetList());
            // Every dot in the JSON becomes a comma; the loader turns commas between digits back
            // into dots before parsing.
            json = json.Replace(".", ",");
            Debug.Log(json);
            Save(json);
        }

        private void Save(string json)
        {
            var path = Application.dataPath + "/Resources/GenerateJson/";
            if(!Directory.Exists(path)) Directory.CreateDirectory(path);
            // Named as InstantiateFromJson loads it: GenerateJson/<name>Json, a text asset.
            File.WriteAllText(path + gameObject.name + "Json.txt", json);
        }

        private ListTransformJson GetList()
        {
            var list = new ListTransformJson { list = new List<TransformJson>() };
            // Includes this object's own MeshFilter and, with this default overload, only active
            // children.
            MeshFilter[] meshFilters = gameObject.GetComponentsInChildren<MeshFilter>();
            foreach (var meshFilter in meshFilters)
            {
                if(IsNotPrefab(meshFilter.transform)) continue;
                var transform = meshFilter.transform;
                // The setters write the numbers in the invariant culture that the getters read.
                var json = new TransformJson { Pr = meshFilter.sharedMesh.name };
                json.SetPosition(transform.position);
                json.SetAngle(transform.eulerAngles);
                json.SetScale(transform.localScale);
                list.list.Add(json);
            }

            SetShift(list);
            
            return list;
        }
        /// <summary>
        /// Moves all positions so that the centre of their bounding box lands on the origin.
        /// Example: x values ranging from 2 to 10 give a shift of 6, leaving them between -4 and 4.
        /// The list must not be empty, because its first entry seeds min and max.
        /// </summary>
        private void SetShift(ListTransformJson jsonList)
        {
            Vector3 min = jsonList.list[0].GetPosition(),
                max = jsonList.list[0].GetPosition();

            foreach (var json in jsonList.list)
            {
                min = Vector3.Min(min, json.GetPosition());
                max = Vector3.Max(max, json.GetPosition());
            }

            Vector3 shift = (max + min) / 2;
            foreach (var json in jsonList.list)
            {
                json.SetPosition(json.GetPosition() - shift);
            }
        }

        /// <summary>
        /// True when the first child has no children of its own; the transform must have at least
        /// one child.
        /// </summary>
        private bool IsNotPrefab(Transform transform) => transform.GetChild(0).childCount == 0;
    }
}
