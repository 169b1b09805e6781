using System;
using UnityEngine;

namespace Save
{
    /// <summary>
    /// The tutorial scene's controller: while one is on the scene, the player is in the tutorial, whose
    /// progress it keeps.
    /// </summary>
    public class AsteruskController : MonoBehaviour
    {
        public TutorialSave SaveInstance = new TutorialSave();

        [Serializable]
        public class TutorialSave
        {
            public int Progress;
        }
    }

    /// <summary>
    /// The story step told once the first start is made.
    /// </summary>
    public class PlotTutorial
    {
    }
}
