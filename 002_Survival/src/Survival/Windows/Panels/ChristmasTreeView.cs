using System;
using System.Collections;
using System.Collections.Generic;
using Things.Models;
using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The Christmas tree in the scene: its toys and gifts; pressing one tells its place.
    /// </summary>
    public class ChristmasTreeView : MonoBehaviour, IEnumerable<ChristmasToy>
    {
        [SerializeField] private List<ChristmasToy> _toys = new List<ChristmasToy>();

        public event Action<int> Click;

        public ChristmasToy this[int index] => _toys[index];

        public void Press(int index) => Click?.Invoke(index);

        public IEnumerator<ChristmasToy> GetEnumerator() => _toys.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
