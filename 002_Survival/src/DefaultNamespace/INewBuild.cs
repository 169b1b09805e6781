using System.Collections.Generic;
using DefaultNamespace.Data;
using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    /// <summary>
    /// Manages placed buildings. Every method except Build, GetAllBuildings, Load and Erase
    /// addresses a building by instance id.
    /// </summary>
    public interface INewBuild
    {
        void SetConstructionSource(IConstructionSource source);

        void Show(bool isShow);

        void Build(NewBuildValue value);

        /// <summary>
        /// Answers whether the building with this instance id may be destroyed.
        /// </summary>
        bool IsCanDestroy(int instanceId);

        bool IsCanReplace(int instanceId);

        void Destroy(int instanceId);

        void Rotate(int instanceId);

        /// <summary>
        /// Returns a bool, while GetHits reports the current hit count.
        /// </summary>
        bool Hit(int instanceId);

        int GetHits(int instanceId);

        List<NewBuildFullValue> GetAllBuildings();

        /// <summary>
        /// Returns a bool so the caller learns whether loading by key succeeded.
        /// </summary>
        bool Load(string key);

        void Erase(string key);

        /// <summary>
        /// The ground floor being built on, its holder of placement markers, and what runs when a
        /// generation from a save ends.
        /// </summary>
        GroundFloorData CurrentGroundFloor { get; set; }

        PositionHolder PositionHolder { get; }

        System.Action EndLoadGeneration { get; set; }

        void LoadGeneration();

        void ReloadProxy(string uid, global::NewBuild.GameDesignerData.NewConstructions.StartData data);

        /// <summary>
        /// Shows the preview of the uid at the ground floor's place; BuildProxy builds it there and
        /// hands over the instance.
        /// </summary>
        void PreviewForPlace(string uid, bool isProxy);

        void BuildProxy(System.Action<GameObject> onBuild);

        NewBuildValue CreatePreviewValue(GameObject instance, string uid);

        void SetPreviewValue(NewBuildValue value);

        void SetUidPosition(string uid, Vector3 position);

        /// <summary>
        /// Turns the preview to the angle; BlockRotate keeps it there.
        /// </summary>
        void Rotate(int angle, bool isAnimated);

        void BlockRotate();

        /// <summary>
        /// The placed buildings on the ground floor's line to the right, top, left or bottom of
        /// the point.
        /// </summary>
        List<NewBuildFullValue> GetDataToMoveRight(float x, float z);

        List<NewBuildFullValue> GetDataToMoveTop(float x, float z);

        List<NewBuildFullValue> GetDataToMoveLeft(float x, float z);

        List<NewBuildFullValue> GetDataToMoveDown(float x, float z);

        /// <summary>
        /// Shows the preview of the uid, moves and turns it, swaps its construction, look or scale,
        /// and builds it where it stands without the placing checks.
        /// </summary>
        void Preview(string uid);

        void MoveInspector(Vector3 position);

        void RotateInspector(int angle);

        global::NewBuild.GameDesignerData.NewConstructionsValue GetCopy(string uid);

        void SwapPreview(global::NewBuild.GameDesignerData.NewConstructionsValue value);

        void SwapPreview(string uid);

        void SwapPreview(global::NewBuild.GameDesignerData.NewConstructionsValue value, float scaleX, float scaleZ);

        void SwapPrefabPreview(string skin);

        void ScalePreview(Vector3 scale);

        void BuildNowNoChecks();

        /// <summary>
        /// The placed buildings' values.
        /// </summary>
        List<NewBuildValue> Datas { get; }
    }
}
