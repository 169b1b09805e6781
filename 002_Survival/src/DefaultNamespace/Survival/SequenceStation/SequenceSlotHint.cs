/*
 * Puts the given text into the hint label and loads the icon sprite from Resources by the given
 * path.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.SequenceStation
{
    public class SequenceSlotHint : MonoBehaviour
    {
        private Text _hintText;
        private Image _hintIcon;
        
        private Animator _hintAnimator;

        public void ShowHint(string text, string icon)
        {
            _hintText.text = text;

            _hintIcon.sprite = Resources.Load<Sprite>(icon);
            
        }
    }
}
