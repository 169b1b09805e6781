using System.Collections.Generic;
using DefaultNamespace.Noise.Helper;

namespace DefaultNamespace.Noise.Indicator
{
    public partial class NoiseIndicatorView
    {
        /// <summary>
        /// The animator's parameters of the show, hide and pop animations.
        /// </summary>
        private static class ConstAnimation
        {
            public const string Show = "Show";
            public const string Hide = "Hide";
            public const string Popping = "Popping";
        }

        /// <summary>
        /// The animator's states, named as the parameters that lead to them.
        /// </summary>
        private enum Animate
        {
            Show,
            Hide,
            Popping
        }

        /// <summary>
        /// The state asked for last by Show.
        /// </summary>
        private bool IsShowing { get; set; }

        private void FillLines(List<FillLine> lines, float normalize)
        {
            lines.ForEach(x => x.Set(normalize));
        }
    }
}
