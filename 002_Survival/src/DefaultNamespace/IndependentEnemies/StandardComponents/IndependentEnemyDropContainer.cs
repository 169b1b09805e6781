/*
 * Create spawns a drop container for an enemy through DropContainerManager. It passes the enemy's
 * GeneratedObject and the given container UID, then turns off the enemy's collider.
 */
using DropContainers;
using UnityEngine;
using Zenject;
using IEnemyDropContainer = Survival.Ai.Components.Interfaces.IEnemyDropContainer;

namespace DefaultNamespace.IndependentEnemies.StandardComponents
{
    public class IndependentEnemyDropContainer : MonoBehaviour, IEnemyDropContainer
    {
        [Inject] private DropContainerManager _dropContainerManager;

        public void Create(string containerUid)
        {
            var gn = new GeneratedNode
            {
                Node = transform.GetComponent<GeneratedObject>(),
                UIDObject = containerUid
            };
            
            Debug.Log("MonsterUid " + gn.UIDObject);
            _dropContainerManager.CreateContainer(gn);
            
            ColliderDisable();
        }

        
        private void ColliderDisable()
        {
            // Expects a Collider on this same object, because GetComponent returns null otherwise.
            gameObject.GetComponent<Collider>().enabled = false;
        }
    }
}
