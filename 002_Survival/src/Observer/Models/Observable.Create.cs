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
    }
}
