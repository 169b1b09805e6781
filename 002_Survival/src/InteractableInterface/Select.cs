using System;

namespace InteractableInterface
{
    /// <summary>
    /// One tutorial step on an interactable: the step's name and the component it points at, by
    /// uid and by its path in the scene.
    /// </summary>
    [Serializable]
    public class Select
    {
        public string Name;
        public string ComponentUid;
        public string Path;
    }
}
