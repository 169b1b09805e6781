/*
 * Downloadable asset listing construction definitions, the uids barred from destroy or replace,
 * and the start building; Get looks an entry up by uid and Clone builds a separate copy of one.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Survival.Models;
using Things.Models;
using UnityEngine;
using Zenject;

namespace NewBuild.GameDesignerData
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameDesignerData/Constructions")]
    public class NewConstructions : DownloadableScriptableObject
    {
        [SerializeField] private List<NewConstructionsValue> _list;

        public List<string> ForbiddenForDestroy;
        public List<string> ForbiddenForReplace;

        public List<NewConstructionsValue> Constructions => _list;

        /// <summary>
        /// The building a new game starts with (ordinary or not) and the height it stands at.
        /// </summary>
        public StartData Data;

        [System.Serializable]
        public class StartData
        {
            public NewConstructionsValue OrdinaryBuildData;
            public NewConstructionsValue BuildData;
            public float Y;
        }

        public NewConstructionsValue Get(string uid)
        {
            // Returns the first entry with that uid, so with duplicate uids the later ones are
            // never reached; null when none matches.
            return _list.FirstOrDefault(x => x.Uid == uid);
        }

        public NewConstructionsValue Clone(string uid)
        {
            NewConstructionsValue target = _list.FirstOrDefault(x => x.Uid == uid);

            // An unknown uid yields null rather than throwing.
            if (target == null)
                return null;

            // Copies each field into a new value; NeedResources goes into a new list, so adding or
            // removing ingredients on the clone leaves the asset's list unchanged.
            NewConstructionsValue result = new NewConstructionsValue(target.Uid, target.Name, target.Price, target.AsActiveMoneyBonusBuilding,
                new List<Ingredient>(target.NeedResources), target.Place1, target.Place2, target.Place3,
                target.Place1MovableItem, target.Place2MovableItem, target.Place3MovableItem, target.ImageName,
                target.IgnoreSmoothDecreasingScale, target.SlotForEnableBelt);

            return result;
        }
    }
}
