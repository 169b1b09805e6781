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
    }
}
