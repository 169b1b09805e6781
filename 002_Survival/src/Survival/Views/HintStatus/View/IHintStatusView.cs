using Survival.Views.HintStatus.Data;
using UnityEngine;

namespace Survival.Views.HintStatus.View
{
    public interface IHintStatusView
    {
        /// <summary>
        /// Exposes the Unity object behind the view, which an interface reference alone cannot
        /// activate or parent.
        /// </summary>
        public GameObject GameObject { get; }
                
        public void Show(HintStatusData data);

        public void Show();

        public void Unshow();

        /// <summary>
        /// Told when the hint has closed.
        /// </summary>
        public event System.Action OnClose;

        /// <summary>
        /// Shows the texts at the point, pointing in the direction; onClose runs when it closes, and with
        /// noCloseByPress a press does not close it.
        /// </summary>
        public void Show(Types.HintViewType viewType, string header, string text, Vector2 point, Types.HintDirection direction, System.Action onClose = null, bool noCloseByPress = false);
    }
}
