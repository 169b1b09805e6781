/*
 * Popup view with parallel arrays of headers, images and descriptions; SetInfo activates the
 * entries at one index and hides all the others.
 */
using System;
using Survival.Views.UIView;
using UnityEngine;

namespace DefaultNamespace.NewYear.InfoPop
{
    public class NewYearInfoWindowView : UIPopupWindow1Button
    {
        [SerializeField] private GameObject[] _headers;
        [SerializeField] private GameObject[] _images;
        [SerializeField] private GameObject[] _decriptions;
        
        public override void Show(Action listen)
        {
            base.Show(listen);
        }
        
        protected override void ToControl()
        {
        }

        public void SetInfo(int index)
        {
            // The loop runs to _headers' length, so the other two arrays must be at least as long;
            // an index outside the range hides every entry.
            for (var i = 0; i < _headers.Length; i++)
            {
                _headers[i].SetActive(i == index);
                _images[i].SetActive(i == index);
                _decriptions[i].SetActive(i == index);
            }
        }
    }
}
