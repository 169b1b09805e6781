/*
 * Base for the location drop generators, holding the drop saver, drop container manager, container
 * data and location drop data that they share. Derived generators, such as the one for locations
 * without houses, use its protected members. FindValueAfterLoad bundles an object found for a drop
 * with a house name and a house object.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Data.Location.Data;
using DropContainers;
using DropContainers.Resource;
using Survival.Controllers;
using UnityEngine;

namespace DefaultNamespace.LocationDrop
{
    public class BaseDropGenerator
    {
        /// <summary>
        /// Only _saver and _locationDropData are protected, so derived generators reach these two
        /// directly, while the container manager and container data stay private to this class.
        /// </summary>
        protected readonly DropGeneratorSaver _saver;
        private readonly DropContainerManager _dropContainerManager;
        private readonly DropContainersData _dropContainersData;
        protected readonly LocationDropData _locationDropData;

        protected void CreateAndSave(string unique, GameObject component, string dropUid,
            [Optional] GameObject house)
        {
        }

        private DropContainers.Models.Container CreateDropContainer(GameObject component, string dropUid,
            [Optional] List<ItemForAdd> items)
        {
            return null;
        }

        protected void CreateAndRefresh(string unique, GameObject component, string dropUid)
        {
            
        }

        protected GameObject FindGameObjectForDrop(GameObject go, string drop)
        {
            return null;
        }

        protected void GenerateAfterLoad(GameObject location, string unique)
        {
        }

        protected FindValueAfterLoad FindGameObjectForDropAfterLoad(GameObject location, string dropUnique)
        {
            return null;
        }

        private FindValueAfterLoad FindDrop(Transform[] components, string dropUnique)
        {
            return null;
        }

        protected void GenerateSimpleDrop(GameObject location, string unique, HouseDropValue houseData)
        {
            
        }

        protected List<string> GetSimpleDropForCreate(HouseDropValue value)
        {
            return null;
        }

        /// <summary>
        /// Plain holder with public fields: Go is the object found for a drop, and HouseName and
        /// House hold the house side of the result.
        /// </summary>
        protected class FindValueAfterLoad
        {
            public GameObject Go;
            public string HouseName;
            public GameObject House;
        }

        /// <summary>
        /// The location the generator works on.
        /// </summary>
        protected Transform transform;
    }
}
