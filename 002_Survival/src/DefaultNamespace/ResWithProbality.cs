/*
 * Serializable pair of a resource uid and an integer Probality.
 */
using System;

namespace DefaultNamespace
{
    [Serializable]
    public class ResWithProbality
    {
        public string Uid;
        public int Probality;
    }
}
