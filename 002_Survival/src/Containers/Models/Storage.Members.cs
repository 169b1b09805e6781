using System;
using System.Collections.Generic;

namespace Containers.Models
{
    public partial class Storage
    {
        public Storage(string saveKey, string uid, Cell[] cells)
        {
            _saveKey = saveKey;
            _listeners = new List<Action>();
            Uid = uid;
            Cells = cells;
        }
    }
}
