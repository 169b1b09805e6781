/*
 * Editor-created asset holding dialog entries and speaking characters, looked up by start key or
 * uid through a linear search.
 */
using System.Collections.Generic;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace.ModernDialogs.Data
{
	[CreateAssetMenu(fileName = "Dialogs Data", menuName = "NewData/NewDialogs")]
	public class ModernDialogData : DownloadableScriptableObject
	{
		
		[SerializeField]
		private List<ModernDialogValue> _data;
		[SerializeField]
		private List<ModernDialogCharacter> _chars;
		
		public ModernDialogValue Get(string key)
		{
			// First match wins; an unknown key returns null.
			return _data.Find(x => x.StartKey == key);
		}
		
		public ModernDialogCharacter GetCharacter(string uid)
		{
			return _chars.Find(x => x.Uid == uid);
		}
	}
}
