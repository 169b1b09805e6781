using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Every diary record in reading order. Data holds the same records grouped by theme, in the
    /// order the themes first appear.
    /// </summary>
    [CreateAssetMenu(menuName = "Settings/Diary/Diary data", fileName = nameof(DiaryData))]
    public class DiaryData : ScriptableObject
    {
        [SerializeField] private List<DiaryValue> _records = new List<DiaryValue>();

        public List<DiaryValue> Records => _records;

        public List<List<DiaryValue>> Data =>
            _records.GroupBy(x => x.Theme).Select(g => g.ToList()).ToList();

        public int IndexForRecord(string uid) => _records.FindIndex(x => x.Uid == uid);

        public DiaryValue FindRecord(DiarySaveValue value) =>
            value == null ? null : _records.Find(x => x.Uid == value.Uid);

        /// <summary>
        /// The records with the dates their themes began.
        /// </summary>
        public List<DiaryValue> DiaryThemeDates => _records;
    }
}
