using UnityEngine;

namespace EnvironmentMobile
{
    /// <summary>
    /// How far an object of the moving environment is destroyed (0: whole).
    /// </summary>
    public class DestructionObject : MonoBehaviour
    {
        public int State { get; private set; }

        public void Construction(int state)
        {
            State = state;
        }
    }
}
