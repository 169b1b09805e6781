using System.Collections.Generic;
using System.Linq;

namespace DefaultNamespace
{
    public class SkinsSelectManager : ISkinsSelector
    {
        readonly SkinsSelectDataSaver _saver;
        readonly SkinsData _data;
        List<SkinsSelectValue> _selected;

        public int GetSelectedIndex(string buildingUid)
        {
            var selected = _selected.FirstOrDefault(x => x.buildingID == buildingUid);
            // -1 means no skin is selected for this building; Select takes the same value to clear
            // it.
            return selected?.indexSkin ?? -1;
        }

        public SkinValue GetSelected(string buildingUid)
        {
            var selected = _selected.FirstOrDefault(x => x.buildingID == buildingUid);
            // Null when the building has no selection; otherwise the stored index is looked up in
            // SkinsData.
            return selected == null ? null : _data[buildingUid, selected.indexSkin];
        }

        public void Select(string buildingUid, int indexSkin)
        {
            // Removes any earlier entry first, so each building keeps at most one selection and
            // the saved copy stays in step.
            _selected.RemoveAll(x => x.buildingID == buildingUid);
            _saver.SkinUnselect(buildingUid);
            // Passing -1 only clears; any other index is stored and saved under that skin's uid.
            if (indexSkin != -1)
            {
                _selected.Add(new SkinsSelectValue(buildingUid, indexSkin));
                _saver.SkinSelect(_data[buildingUid, indexSkin].uid, buildingUid);
            }
        }
    }
}
