/*
 * Serializable hint entry: its uid, an order number and a visibility flag.
 */
using System;
using UnityEngine;

namespace Survival.Hints
{
    [Serializable]
    public class Hint
    {
        public string Uid;
        public int Order;
        public bool Visible;
    }
}
