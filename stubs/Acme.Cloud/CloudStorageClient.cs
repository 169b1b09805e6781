// Stand-in for the maker's cloud save client (the server side of Acme.Cloud). No server is
// reached: what would be uploaded is kept in a file on this machine (in the start's data folder) and read back from it.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Acme.Cloud.Client
{
    public class CloudStorageClient
    {
        private readonly string _path;

        /// <summary>
        /// The folder the start keeps the data in; a client given no path keeps it there (CloudStorage.json),
        /// or in memory only while this is null.
        /// </summary>
        public static string Folder { get; set; }

        public CloudStorageClient(string path = null)
        {
            _path = path ?? (Folder == null ? null : Path.Combine(Folder, "CloudStorage.json"));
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
            if (_path == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonSerializer.Serialize(_memory));
        }
    }
}
