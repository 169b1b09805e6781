/*
 * Hands out increasing mail indices. Every call reads the stored counter, adds one and saves it
 * back, so numbers continue across sessions.
 */
using Acme.Cloud.DataService.Interfaces;

namespace DefaultNamespace.ModernShop.Mail
{
    public class MailIndexer
    {
		private readonly IDataService _dataService;
		
		private const string SAVE_KEY = "index.mail";
		private int _currentIndex;

		public int GetNextIndex()
		{
			Load();
			_currentIndex++;
			Save();

			return _currentIndex;
		}
		
		private void Save()
		{
			_dataService.Change(new Settings(SAVE_KEY, _currentIndex));
		}
		
		private void Load()
		{
			_currentIndex = _dataService.TryGetInt(SAVE_KEY);
		}
    }
}
