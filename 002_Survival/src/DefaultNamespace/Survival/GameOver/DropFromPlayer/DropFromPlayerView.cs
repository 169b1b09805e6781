/*
 * Builds the scene object for a saved drop. It loads the drop prefab from Resources under this
 * object, gives it the drop's id and uid, adds a random pose from Drops/Poses and grounds it, then
 * applies the saved position and rotation.
 */
using System;
using DropContainers;
using UnityEngine;
using UnityEngine.AI;
using Random = UnityEngine.Random;

namespace DefaultNamespace.Survival.GameOver.DropFromPlayer
{
    public class DropFromPlayerView : MonoBehaviour
    {
        public DropContainerComponent CreateDrops(DropFromPlayerValue value)
        {
            var drop = Instantiate(Resources.Load<GameObject>(DropContainerComponent.DROP_KEY), transform);
            var dropComponent = drop.GetComponent<DropContainerComponent>();
            dropComponent.InitializeId(value.Id);
            dropComponent.SetUid(value.Uid);
            SetPose(drop);
            Putdown(drop.transform);
            drop.transform.position = value.Position;
            drop.transform.rotation = value.Rotation;
            return dropComponent;
        }
        
        private void SetPose(GameObject drop)
        {
            var poses = Resources.LoadAll<Pose3D>("Drops/Poses");
            // Random.Range with ints excludes the upper bound, so any of the loaded poses can be
            // picked.
            var pose = Instantiate(poses[Random.Range(0, poses.Length)], drop.transform);
            pose.Apply();
        }
        
        private void Putdown(Transform objTransform)
        {
            RaycastHit hit;
            // Casts down from height 300 for up to 1000 units against layer 0 only. If nothing is
            // hit, or there is no NavMesh point within 100 of the hit for the first agent type,
            // the object is destroyed.
            if (!Physics.Raycast(new Vector3(objTransform.position.x, 300, objTransform.position.z), Vector3.down,
                out hit,
                1000,1 << 0))
            {
                Destroy(objTransform.gameObject);
                return;
            }

            var agentAgentTypeID = NavMesh.GetSettingsByIndex(0).agentTypeID;
            if (NavMesh.SamplePosition(hit.point, out var onMesh, 100, agentAgentTypeID))
            {
                objTransform.position = onMesh.position;
            } else
            {
                Destroy(objTransform.gameObject);
            }
        }

        public void RemoveDrop(DropFromPlayerValue value)
        {
        }
    }
}
