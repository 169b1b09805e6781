/*
 * Loads scenes by name through a coroutine, passes Run to the injected LevelManager, and hides its
 * own object on Stop or two seconds after the app resumes.
 */
using System.Collections;
using LoadLevelManager;
using UnityEngine;
using Zenject;

namespace Other
{
	public partial class Loading : MonoBehaviour
	{
		[Inject] LevelManager _levelManager;
		
		
		private void Start()
		{
			if (!Application.CanStreamedLevelBeLoaded("Scene"))
			{
				Application.LoadLevel("Scene");
			}
		}

		public void LoadScene(string name)
		{
			StartCoroutine(LoadLevel(name));
		}

		private IEnumerator LoadLevel(string name)
		{
			var asyncLoad = Application.LoadLevelAsync(name);
			// Polls the async load once per frame until it completes; nothing runs after loading.
			while (!asyncLoad.isDone)
			{
				yield return null;
			}
		}

		public void Run()
		{
			_levelManager.ProcessPlayer(true);
		}

		public void Stop()
		{
			gameObject.SetActive(false);
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			// A false pauseStatus means the application is resuming, not pausing.
			if(pauseStatus == false)
				StartCoroutine(OnStop());
		}

		private IEnumerator OnStop()
		{
			yield return new WaitForSeconds(2f);
			gameObject.SetActive(false);
		}
	}
}
