/*
 * Serializable choice between a normal and a large icon size.
 */
using System;

namespace Survival.Islands.Data
{
    [Serializable]
    public enum IconScale
    {
        Normal,
        Large
    }
}
