/*
 * Keeps a static New Year skin flag that Load copies from the data service's IsNewYear value.
 */
using Acme.Cloud.DataService;
using Acme.Cloud.DataService.Interfaces;
using Newtonsoft.Json;
using UnityEngine;

namespace DefaultNamespace.NewYear
{
    public class NewYearSkinInitializer
    {
        /// <summary>
        /// Static and shared by every reader; stays false until Load sets it.
        /// </summary>
        public static bool NewYearSkin;

        private void Load(IDataService dataService)
        {
            NewYearSkin = dataService.IsNewYear;
            Debug.Log($"NewYearSkinInitializer dataService is NewYearSkin = {dataService.IsNewYear}");
        }
    }
}
