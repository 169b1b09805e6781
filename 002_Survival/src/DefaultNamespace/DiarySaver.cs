using System;
using System.Collections.Generic;

namespace DefaultNamespace
{
    /// <summary>
    /// The diary records the player has taken, in the order taken, with their read marks.
    /// A record view marks itself read through the static SetRead, so the read marks are shared
    /// by every saver.
    /// </summary>
    public class DiarySaver
    {
        private static readonly HashSet<string> _read = new HashSet<string>();

        private readonly List<DiaryValue> _saveValues = new List<DiaryValue>();
        private readonly List<DiarySaveValue> _data = new List<DiarySaveValue>();

        public List<DiaryValue> SaveValues => _saveValues;

        public List<DiarySaveValue> Data => _data;

        public bool Contains(string uid) => _saveValues.Exists(x => x.Uid == uid);

        public bool Contains(Predicate<DiaryValue> match) => _saveValues.Exists(match);

        public void Add(DiaryValue record)
        {
            if (record == null || Contains(record.Uid))
                return;
            record.IsNew = true;
            _saveValues.Add(record);
            _data.Add(new DiarySaveValue { Uid = record.Uid, State = DiaryValueState.Taken, DiaryTheme = record.Theme });
        }

        public void AppendNewRecords(List<DiarySaveValue> records)
        {
            foreach (var record in records)
            {
                if (_data.Exists(x => x.Uid == record.Uid))
                    continue;
                _data.Add(record);
                if (record.IsRead)
                    _read.Add(record.Uid);
            }
        }

        public int IndexForRecord(string uid) => _saveValues.FindIndex(x => x.Uid == uid);

        /// <summary>
        /// The index of the record among the taken ones, or the index it would take next.
        /// </summary>
        public int ClosestIndexForRecord(string uid)
        {
            var index = IndexForRecord(uid);
            return index < 0 ? _saveValues.Count : index;
        }

        public int GetLastReadIndex() => _saveValues.FindLastIndex(x => IsRead(x.Uid));

        public bool IsLastIndex() => _saveValues.Count == 0 || GetLastReadIndex() == _saveValues.Count - 1;

        public bool IsRead(string uid) => _read.Contains(uid);

        public void SetRead(DiaryValue record)
        {
            if (record != null)
                SetRead(record.Uid);
        }

        public static void SetRead(string uid)
        {
            if (string.IsNullOrEmpty(uid))
                return;
            _read.Add(uid);
        }
    }
}
