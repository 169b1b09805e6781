/*
 * Shows one quest condition as an icon sprite plus a line of text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prefabs.Ui.UI_New.Quests
{
    public class UIQuestCondition : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _text;

        public void Set(string icon, string text)
        {
            // The icon argument is a sprite name looked up under Content/Weapon in Resources.
            _icon.sprite = Resources.Load<Sprite>($"Content/Weapon/{icon}");
            _text.text = text;
        }
    }
}
