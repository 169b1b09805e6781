/*
 * Shows the study duration as a plain number and a study button that forwards to the callback
 * given to Listen until Unlisten is called.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
    public class CraftStudiedStudySubPanel : MonoBehaviour
    {
        [SerializeField] private Text _timer;
        [SerializeField] private UISimpleButton _study;

        public void Listen(Action onStudy)
        {
            _study.Listen(onStudy);
        }
        
        public void Unlisten()
        {
            _study.Unlisten();
        }

        public void Set(int timer)
        {
            _timer.text = timer.ToString();
        }
    }
}
