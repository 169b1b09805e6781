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
    }
}
