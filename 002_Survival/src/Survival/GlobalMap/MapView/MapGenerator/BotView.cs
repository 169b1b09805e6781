/*
 * Map marker component for a bot, holding inspector-assigned text meshes for its level and name,
 * intact and ruined raft objects, and a looted flag.
 */
using TMPro;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    public class BotView : MonoBehaviour
    {
        [SerializeField] private TextMesh _level;
        [SerializeField] private TextMesh _name;
        [SerializeField] private GameObject _raft;
        [SerializeField] private GameObject _raftRuined;

        /// <summary>
        /// Starts false unless it is set otherwise in the inspector.
        /// </summary>
        [SerializeField] private bool _isLooted = false;
        
        public void SetInfo(int level, string name, bool isLooted)
        {
            
        }

        private void ChangeView()
        {
            
        }

        public string GetLevel()
        {
            return null;
        }
    }
}
