/*
 * Unity component that holds a DropContainerComponent and exposes it only through the read-only
 * DropContainer property, so other scripts can read the container but not replace it.
 */
using DropContainers;
using UnityEngine;

namespace DefaultNamespace.Survival.GameOver.DropFromPlayer
{
    public class PlayerDropPrefab : MonoBehaviour
    {
        private DropContainerComponent _dropContainer;
        public DropContainerComponent DropContainer => _dropContainer;

        private void Awake()
        {
        }

        public void SetRandomPose()
        {
        }

        private void Down()
        {
        }

        private void Up()
        {
        }
    }
}
