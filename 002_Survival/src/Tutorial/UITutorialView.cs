/*
 * Holds the tutorial steps by index. StartTutorial raises the canvas, shows one step and hands
 * that step's uid and SetPosition to InputButtonHandler, while HideTutorial hides one step.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class UITutorialView : MonoBehaviour
    {
        [SerializeField] private UITutorialElement[] _tutorial;

        public void StartTutorial(int index)
        {
            // An index past the end does nothing.
            if (index >= _tutorial.Length) return;
            var tutorial = _tutorial[index];
            SetOnTop();
            tutorial.Activate();     
            InputButtonHandler.SetButtonOnResolutionChange(tutorial.Uid, tutorial.SetPosition);
        }

        public void SetOnTop()
        {
            var view = gameObject.GetComponent<Canvas>();
            view.sortingLayerID = 6;
            view.sortingOrder = 1;
        }
        
        public void HideTutorial(int index)
        {
            // Here an index past the end hides the last step instead. With 3 steps, index 5 hides
            // step 2.
            if (index >= _tutorial.Length) index = _tutorial.Length - 1;
            var tutorial = _tutorial[index];
            tutorial.Deactivate();
        }
    }
}
