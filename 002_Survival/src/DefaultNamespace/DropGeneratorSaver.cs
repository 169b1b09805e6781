using System.Collections.Generic;
using System.Runtime.InteropServices;
using Acme.Cloud.DataService.Interfaces;
using Survival.Controllers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace {
    /// <summary>
    /// Keeps the list of loot containers and whether they were opened, so it can be saved and
    /// restored across reloads.
    /// </summary>
    public class DropGeneratorSaver {
        /// <summary>
        /// The list is stored under this key, so renaming it leaves data saved under the old key
        /// unread.
        /// </summary>
        private const string SAVE_KEY = "drop.generator.saver";
        
        private readonly IDataService _dataService;
        /// <summary>
        /// Filled by Load; other members read and change it.
        /// </summary>
        private List<DropGeneratorSaveValue> _list;
      
        /// <summary>
        /// The house argument can be left out, and C# then passes null.
        /// </summary>
        public DropGeneratorContainerSaveValue Create(string unique, string dropUnique, int sessionUnique, string dropUid, [Optional] GameObject house) {
            return null;
        }

        public void Refresh(int sessionUnique, string dropUnique, List<ItemForAdd> items) {
        }
        
        public void RefreshItems(string unique, string dropUnique, List<ItemForAdd> items) {
        }
        
        /// <summary>
        /// Records whether the container was already opened, so an opened container stays opened
        /// after reload.
        /// </summary>
        public void RefreshOpenParameter(int sessionUnique, string dropUnique, bool containerIsAlreadyOpen) {
        }
        
        public DropGeneratorContainerSaveValue GetContainer(string unique, string dropUnique) {
            return null;
        }

        public List<DropGeneratorContainerSaveValue> GetLocationContainers(string unique) {
            return null;
        }
        
        public void RefreshSessionUnique(string unique, string dropUnique, int sessionUnique) {
        }
        
        private void Load() {
        }
        
        private void Save() {
        }

        public bool Has(string unique) {
            return false;
        }

        public void Remove(string unique) {
        }

        public string GetComponentUnique(GameObject component) {
            return null;
        } 
    }
}
