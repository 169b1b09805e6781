using Acme.Gui.Abstractions;
using EnemyNotificationSystem.Enum;
using UnityEngine.UI;
using UnityEngine;

namespace EnemyNotificationSystem.Static
{
    /// <summary>
    /// The HUD's notice of the nearest enemy: its name, where it stands and the way to it.
    /// </summary>
    public class UIStaticENSPanel : AbstractPanel
    {
        [SerializeField] private Text _name;
        [SerializeField] private RectTransform _arrow;

        public FacingState State { get; private set; }
        public Vector3 Direction { get; private set; }

        public void Activate() => gameObject.SetActive(true);

        public void Deactivate() => gameObject.SetActive(false);

        public void SetEnemy(EnemyDescription description) => _name.text = description.displayName;

        public void SetState(FacingState state) => State = state;

        public void SetVector(Vector3 direction)
        {
            Direction = direction;
            _arrow.rotation = Quaternion.LookRotation(direction);
        }
    }

    /// <summary>
    /// What the notice shows of an enemy.
    /// </summary>
    public class EnemyDescription
    {
        public string displayName;
    }

    /// <summary>
    /// The player's states an enemy doesn't tell of.
    /// </summary>
    public class SenderImmuneService
    {
        public readonly System.Collections.Generic.HashSet<EnemyNotificationSystemUserStates> Immune =
            new System.Collections.Generic.HashSet<EnemyNotificationSystemUserStates>();

        public bool IsImmuneTo(EnemyNotificationSystemUserStates state) => Immune.Contains(state);
    }

    /// <summary>
    /// What a sensor classifies its targets for: the player's enemies.
    /// </summary>
    public class PlayerClassifier
    {
    }

    /// <summary>
    /// A trigger on the player that keeps the enemies (objects with an enemy manager) inside it.
    /// </summary>
    public class ClassifierSensor<T> : MonoBehaviour
    {
        private readonly System.Collections.Generic.List<Classification> _classifications = new System.Collections.Generic.List<Classification>();

        public System.Collections.Generic.List<Classification> GetClassifications() => _classifications;

        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<global::Survival.Ai.Enemy.Interfaces.IEnemyManager>() != null && !_classifications.Exists(x => x.Target == other.gameObject))
                _classifications.Add(new Classification { Target = other.gameObject });
        }

        private void OnTriggerExit(Collider other) => _classifications.RemoveAll(x => x.Target == other.gameObject);

        public class Classification
        {
            public GameObject Target;
        }
    }
}
