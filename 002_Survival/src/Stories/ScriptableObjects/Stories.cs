/*
 * Asset listing the stories set in the inspector. GetStorie returns the first story whose Uid
 * matches, or null if none does.
 */
using System.Collections.Generic;
using System.Linq;
using Stories.Models;
using UnityEngine;

namespace Stories.ScriptableObjects
{
	[CreateAssetMenu(fileName = "Stories", menuName = "Stories/Stories", order = 1)]
	public class Stories : ScriptableObject
	{
		[SerializeField] private List<Storie> _stories;

		public Storie GetStorie(string uid)
		{
			return _stories.FirstOrDefault(s => s.Uid == uid);
		}
	}
}
