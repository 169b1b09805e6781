/*
 * A simple button whose check-mark object is hidden on Awake and then shown or hidden through
 * SetCheckImage.
 */
using UnityEngine;

namespace Survival.Widgets.UI.Button
{
    public class UICheckButton : UISimpleButton
    {
        [SerializeField]
        private GameObject _checkImage;

        private void Awake()
        {
            _checkImage.SetActive(false);
        }

        public void SetCheckImage(bool isShow) => _checkImage.SetActive(isShow);
    }
}
