namespace Survival.Ai.Enemy.Models
{
	public partial class EnemyBlock
	{
		/// <summary>
		/// The highest bot level of the block; EnemyModels.GetMaxBotLevel takes the largest.
		/// </summary>
		public int MaxBotLevel;
	}
}
