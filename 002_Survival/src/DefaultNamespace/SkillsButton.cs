/*
 * Shows how many skill points are available and swaps between two button looks, while letting one
 * callback be run on demand through Show.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    public class SkillsButton : UISimpleButton
    {
        [SerializeField] private GameObject _orange;
        [SerializeField] private GameObject _green;

        [SerializeField] private GameObject     _redMark;
        [SerializeField] private Text _skillsAvailable;

        private Action _onShow;

        /// <summary>
        /// Replaces any earlier callback rather than adding to it, so only the last one set runs.
        /// </summary>
        public void ListenOnShow(Action onShow)
        {
            _onShow = onShow;
        }

        public void Show()
        {
            _onShow?.Invoke();
        }
        
        public void SetSkillsAvailable(int skills)
        {
            _skillsAvailable.text = skills.ToString();

            // Zero or a negative count shows the green object; any positive count shows the orange
            // one.
            ChangeButton(skills > 0);
        }
        
        private void ChangeButton(bool isSkillAvailable)
        {
            _orange.SetActive(isSkillAvailable);
            _green.SetActive(!isSkillAvailable);
        }
    }
}
