using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// A station screen's hint: its text and icon, shown at a place; onUid tells which slot asked
    /// for it, with the text and the icon.
    /// </summary>
    public class UIHintDisplay : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private Image _icon;

        public event Action<int, string, string> onUid;

        public void SetHint(bool show, Vector3 position, string text, string icon, float width, float height, bool up)
        {
            gameObject.SetActive(show);
            if (position != default)
                transform.position = position;
            _text.text = text;
            _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
        }
    }
}
