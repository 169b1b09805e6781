using System;
using System.Collections.Generic;
using Things.Models;

namespace Save
{
    /// <summary>
    /// The items saved apart from the containers.
    /// </summary>
    [Serializable]
    public class SavedItemJson
    {
        public List<Ingredient> Items = new List<Ingredient>();

        public List<Ingredient> GetList() => Items;
    }
}
