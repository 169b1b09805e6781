/*
 * A serializable record holding a single Element string.
 */
using System;

namespace Things.Models
{
    [Serializable]
    public class OnBuild
    {
        public string Element;
    }
}
