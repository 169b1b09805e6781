using System;

namespace Survival.Controllers
{
    /// <summary>
    /// Where given items may be put: onto the ground when there is no room, into backpacks,
    /// onto stacks already held, and whether only the first free place is tried.
    /// </summary>
    [Serializable]
    public class ForceSettings
    {
        public bool AddToGround;
        public bool FillBackpacks;
        public bool FillExistsStack;
        public bool FirstOnly;
    }
}
