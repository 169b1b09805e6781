// Stand-in for the maker's cloud save client (the server side of Acme.Cloud). No server is
// reached: what would be uploaded is kept in a file on this machine and read back from it.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Acme.Cloud.Client
{
    public class CloudStorageClient
    {
        private readonly string _path;

        /// <summary>
        /// With no path the data stays in memory only.
        /// </summary>
        public CloudStorageClient(string path = null)
        {
            _path = path;
        }

        private Dictionary<string, string> _memory = new Dictionary<string, string>();

        public IReadOnlyDictionary<string, string> Download()
        {
            if (_path != null && File.Exists(_path))
                _memory = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_path));
            return _memory;
        }

        public void Upload(IReadOnlyDictionary<string, string> values)
        {
            _memory = new Dictionary<string, string>(values);
            if (_path != null)
                File.WriteAllText(_path, JsonSerializer.Serialize(_memory));
        }
    }
}
