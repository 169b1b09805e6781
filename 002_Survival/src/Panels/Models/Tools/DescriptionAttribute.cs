using System;
using UnityEngine;

namespace Panels.Models.Tools
{
    /// <summary>
    /// A note shown beside a field in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionAttribute : PropertyAttribute
    {
        public string Text { get; }

        public DescriptionAttribute(string text)
        {
            Text = text;
        }
    }
}
