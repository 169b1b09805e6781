/*
 * Two static calls take a file name, server, credentials and start path: as written, Upload
 * returns at once and Download returns null.
 */
namespace Other
{
	public class Ftp
	{
		public static void Upload(string filename, string server, string username, string password,
			string initialPath)
		{
		}

		public static string Download(string filename, string server, string username, string password,
			string initialPath)
		{
			return null;
		}
	}
}
