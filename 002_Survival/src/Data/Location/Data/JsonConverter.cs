using System.Collections.Generic;
using Newtonsoft.Json;

namespace Data.Location.Data
{
    /// <summary>
    /// The rows of a sheet's JSON (an array of objects) as objects of the row type.
    /// </summary>
    public static class JsonConverter
    {
        public static List<T> Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json) ?? new List<T>();
        }
    }
}
