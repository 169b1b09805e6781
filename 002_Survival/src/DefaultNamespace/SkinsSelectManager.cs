using System.Collections.Generic;
using System.Linq;

namespace DefaultNamespace
{
    public class SkinsSelectManager : ISkinsSelector
    {
        readonly SkinsSelectDataSaver _saver;
        readonly SkinsData _data;
        List<SkinsSelectValue> _selected;

        [Zenject.Inject]
        void Load()
        {
            // Saved by skin uid; the index is found again in the building's skins.
            _selected = _saver.Load();
            _selected.ForEach(x => x.SkinIndex = _data.GetSkinsForBuilding(x.BuildingUid).FindIndex(s => s.Id == x.SkinUid));
        }

        public int GetSelectedIndex(string buildingUid)
        {
            var selected = _selected.FirstOrDefault(x => x.BuildingUid == buildingUid);
            // -1 means no skin is selected for this building; Select takes the same value to clear
            // it.
            return selected?.SkinIndex ?? -1;
        }

        public SkinValue GetSelected(string buildingUid)
        {
            var selected = _selected.FirstOrDefault(x => x.BuildingUid == buildingUid);
            // Null when the building has no selection; otherwise the stored index is looked up in
            // SkinsData.
            return selected == null ? null : _data[buildingUid, selected.SkinIndex];
        }

        public void Select(string buildingUid, int indexSkin)
        {
            // Removes any earlier entry first, so each building keeps at most one selection and
            // the saved copy stays in step.
            _selected.RemoveAll(x => x.BuildingUid == buildingUid);
            _saver.SkinUnselect(buildingUid);
            // Passing -1 only clears; any other index is stored and saved under that skin's uid.
            if (indexSkin != -1)
            {
                _selected.Add(new SkinsSelectValue { BuildingUid = buildingUid, SkinIndex = indexSkin });
                _saver.SkinSelect(_data[buildingUid, indexSkin].Id, buildingUid);
            }
        }

        global::NewBuild.GameDesignerData.NewConstructionsValue _construction;

        /// <summary>
        /// The construction the skins are picked for (null clears it).
        /// </summary>
        public void Set(global::NewBuild.GameDesignerData.NewConstructionsValue construction)
        {
            _construction = construction;
        }

        /// <summary>
        /// The uid of one of the building's skins at random, or null when it has none.
        /// </summary>
        public string GetRandomSkin(string buildingUid, global::NewBuild.GameDesignerData.NewConstructionsValue construction)
        {
            var skins = _data.GetSkinsForBuilding(buildingUid);
            return skins.Count == 0 ? null : skins[UnityEngine.Random.Range(0, skins.Count)].Id;
        }
    }
}
