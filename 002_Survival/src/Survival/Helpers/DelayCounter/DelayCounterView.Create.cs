using System;
using Zenject;

namespace Survival.Helpers.DelayCounter
{
    public partial class DelayCounterView
    {
        [Inject] private DiContainer _container;

        /// <summary>
        /// A new counter of this view's type, built by the container; only dublons have one.
        /// </summary>
        private IDelayCounter CreateDelayCounter()
        {
            switch (_myType)
            {
                case TypeDelayCounter.Dublons:
                    return _container.Instantiate<DublonCounterManager>();
                default:
                    throw new ArgumentOutOfRangeException(nameof(_myType), _myType, null);
            }
        }
    }
}
