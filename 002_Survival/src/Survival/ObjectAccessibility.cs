using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The essence of a thing that gives access to an object: its value names the object, OnObj is it.
    /// </summary>
    public class ObjectAccessibility : Things.Models.Essence
    {
        public GameObject OnObj;

        public ObjectAccessibility(string value, GameObject onObj) : base(value) => OnObj = onObj;
    }
}
