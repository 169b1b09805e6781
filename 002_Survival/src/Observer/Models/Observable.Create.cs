namespace Observer.Models
{
    public partial class Observable<T>
    {
        /// <summary>
        /// ObserverManager makes its shared observables with true: they go when a new scene loads.
        /// </summary>
        public Observable(bool disposeInNewScene)
        {
            DisposeInNewScene = disposeInNewScene;
        }

        /// <summary>
        /// A new observable of the same scene flag, holding this one's value changed.
        /// </summary>
        public Observable<T> Clone(System.Func<T, T> change) => new Observable<T>(DisposeInNewScene) { Value = change(Value) };

        /// <summary>
        /// This observable holding the value.
        /// </summary>
        public Observable<T> Lite(T value)
        {
            Value = value;
            return this;
        }
    }
}
