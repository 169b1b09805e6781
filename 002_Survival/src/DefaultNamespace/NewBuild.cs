using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.CheckForDestroy;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
	/// <summary>
	/// Facade for the building mode; the public members are the operations other systems call by
	/// instance id or save key.
	/// </summary>
	public class NewBuild : INewBuild
	{
		private readonly NewBuildData _data;
		
		private readonly NewBuildInstaller.BuildNow _buildNow;
		
		private readonly NewBuildSettings _settings;
		
		private readonly NewConstructions _constructions;
		
		private readonly DiContainer _di;
		
		private readonly NewBuildConstructionsView _view;
		
		private IConstructionSource _constructionSource;
		
		/// <summary>
		/// One destroy checker per construction type, consulted before a building may be removed.
		/// </summary>
		private readonly Dictionary<NewConstructionTypes, ICheckForDestroy> _checkers;
		
		/// <summary>
		/// Holds the full building values returned by GetAllBuildings.
		/// </summary>
		private List<NewBuildFullValue> _cache;

		public void Show(bool isShow)
		{
		}

		public void Build(NewBuildValue value)
		{
		}

		private void CreateConstruction(NewBuildValue value)
		{
		}

		private GameObject CreateConstructionView(string uid, Vector3 position, Vector3 angle, string skin)
		{
			return default(GameObject);
		}

		private string CreateUniqueForBuilding()
		{
			return default(string);
		}

		private void BuildAll()
		{
		}

		public void Destroy(int instanceId)
		{
		}

		public bool IsCanReplace(int instanceId)
		{
			return default(bool);
		}

		public bool IsCanDestroy(int instanceId)
		{
			return default(bool);
		}

		private bool IsCanDestroyFromChecker(int instanceId)
		{
			return default(bool);
		}

		public void Rotate(int instanceId)
		{
		}

		public bool Hit(int instanceId)
		{
			return default(bool);
		}

		public int GetHits(int instanceId)
		{
			return default(int);
		}

		public bool Load(string key)
		{
			return default(bool);
		}

		public void Erase(string key)
		{
		}

		public  List<NewBuildFullValue> GetAllBuildings()
		{
			return default( List<NewBuildFullValue>);
		}

		public void SetConstructionSource(IConstructionSource source)
		{
		}

		private bool ForbiddenForDestroy(NewBuildValue building)
		{
			return default(bool);
		}

		/// <summary>
		/// Public so the replacer side can refuse to pick up protected buildings before moving
		/// them.
		/// </summary>
		public bool ForbiddenForReplace(NewBuildValue building)
		{
			return default(bool);
		}
	}
}
