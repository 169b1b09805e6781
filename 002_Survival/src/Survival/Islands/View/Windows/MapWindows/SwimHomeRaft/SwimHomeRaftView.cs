/*
 * The view for the home raft window. It adds one icon, loaded by name from the IslandIcons
 * resources folder.
 */
using Acme.Localization.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Islands.View.Windows.MapWindows.SwimHomeRaft
{
    public class SwimHomeRaftView : MapWindowBaseView
    {
        [Header("Bottom"),SerializeField] private Image _icon;

        public void SetIcon(string icon) => _icon.sprite = Resources.Load<Sprite>("IslandIcons/" + icon);
    }
}
