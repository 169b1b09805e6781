namespace Survival.Ai.Enemy.Models
{
	public partial class EnemyModel
	{
		/// <summary>
		/// The player level this model is meant for; EnemyModels.GetModel picks the model by it.
		/// </summary>
		public int PlayerLevel;
	}
}
