using UnityEngine;

namespace Survival.Controllers
{
    /// <summary>
    /// What a piece of ground is made of, for the player's steps.
    /// </summary>
    public class Surface : MonoBehaviour
    {
        public Surfaces Kind;
    }
}
