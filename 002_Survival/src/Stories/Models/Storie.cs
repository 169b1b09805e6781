/*
 * One serialized story: its uid, which is both its lookup key and its header's localization key,
 * and its ordered steps.
 */
using System;
using UnityEngine;

namespace Stories.Models
{
	[Serializable]
	public class Storie
	{
		[SerializeField] private string _uid;
		[SerializeField] private Step[] _steps;
		
		public string Uid => _uid;
		public Step[] Steps => _steps;
	}
}
