/*
 * Serializable group of enemy models kept under one uid.
 */
using System;
using System.Collections.Generic;

namespace Survival.Ai.Enemy.Models
{
	[Serializable]
	public partial class EnemyBlock
	{
		public string Uid;
		public List<EnemyModel> Models;
	}
}
