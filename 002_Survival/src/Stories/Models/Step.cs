/*
 * One serialized story step: the localization key of its text and its icon's Resources path.
 */
using System;
using UnityEngine;

namespace Stories.Models
{
	[Serializable]
	public class Step
	{
		[SerializeField] private string _uid;
		[SerializeField] private string _icon;

		public string Icon => _icon;
		public string Uid => _uid;
	}
}
