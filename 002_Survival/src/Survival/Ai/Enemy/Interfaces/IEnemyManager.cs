using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace Survival.Ai.Enemy.Interfaces
{
	public interface IEnemyManager : IDestroy
	{
		string GetUid { get; }

		string GetTruncateUid { get; }

		EnemyModel GetModel { get; }

		GameObject GetObject { get; }

		void Pause();

		void Resume();

		void Initialiaze(GameObject obj, EnemyModel model);

		void StartEnemy();

		/// <summary>
		/// Damage here is a float, while IEnemyTarget.DoDamage takes an int.
		/// </summary>
		void DoDamage(float damage);

		bool IsAggressiveNow();

		/// <summary>
		/// Aggression is a separate settable flag, readable through IsAggressiveNow.
		/// </summary>
		void SetAggressiveNow(bool value);

		/// <summary>
		/// What the enemy does as it dies, once it is destroyed; nothing unless it has more to do.
		/// </summary>
		void Death() { }

		/// <summary>
		/// The enemy's model, and where the view turns to show it.
		/// </summary>
		EnemyModel Data => GetModel;

		EnemyIcon Icon => new EnemyIcon { ViewTransform = GetObject.transform };

		/// <summary>
		/// What the enemy notice shows of the enemy, the object it points to, and the states it doesn't tell of.
		/// </summary>
		EnemyNotificationSystem.Static.EnemyDescription Description => new EnemyNotificationSystem.Static.EnemyDescription { displayName = GetModel.NameKey };

		GameObject View => GetObject;

		EnemyNotificationSystem.Static.SenderImmuneService SenderImmuneService => new EnemyNotificationSystem.Static.SenderImmuneService();

		/// <summary>
		/// How near the enemy stands to the view: the squared distance to the main camera.
		/// </summary>
		float GetArea() => Vector3.SqrMagnitude(GetObject.transform.position - Camera.main.transform.position);
	}
}
