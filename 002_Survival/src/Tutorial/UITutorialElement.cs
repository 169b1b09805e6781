/*
 * One tutorial step set up in the inspector. Its uid identifies it, Activate and Deactivate show
 * or hide its element and background together, and SetPosition moves the separate touch transform
 * to a given world position.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    [Serializable]
    public class UITutorialElement
    {
        [SerializeField] private string _uid;
        [SerializeField] private RectTransform _element;
        [SerializeField] private GameObject _background;
        [SerializeField] private Transform _elementTouch;
        
        public string Uid => _uid;
        public void Activate()
        {
            _element.gameObject.SetActive(true);
            _background.SetActive(true);
        }
        
        public void Deactivate()
        {
            _element.gameObject.SetActive(false);
            _background.SetActive(false);
        }

        public void SetPosition(Vector3 position)
        {
            _elementTouch.transform.position = position;
        }
    }
}
