using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LoadLevelManager
{
	/// <summary>
	/// Loads a level (scene) in the background; IsLoaded turns true once the load is done.
	/// </summary>
	public class LevelManager
	{
		public bool IsLoaded { get; private set; }

		/// <summary>
		/// Whether the player runs in the loaded level; Loading.Run turns it on.
		/// </summary>
		public bool IsPlayerProcessed { get; private set; }

		public IEnumerator LoadLevelAsync(string name)
		{
			IsLoaded = false;
			AsyncOperation operation = SceneManager.LoadSceneAsync(name);
			while (!operation.isDone)
				yield return null;
			IsLoaded = true;
		}

		public void ProcessPlayer(bool process)
		{
			IsPlayerProcessed = process;
		}

		/// <summary>
		/// The kind of the level that is loaded.
		/// </summary>
		public EnvironmentType CurrentEnvironment { get; set; }
	}
}
