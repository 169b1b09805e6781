/*
 * A serializable image name paired with a fill amount.
 */
using System;

namespace Survival.Scales.DataBase
{
    [Serializable]
    public class ViewData
    {
        public string Image;
        public float Fill;
    }
}
