using Survival.GlobalMap.Pathway.Data;
using Zenject;

namespace Survival.GlobalMap.MapView
{
    /// <summary>
    /// The map window's signals: the start of a swim and, with the paths, one shared set of the
    /// pathway's signals.
    /// </summary>
    public class SignalTable
    {
        public void Install(DiContainer container, bool withPaths)
        {
            container.Bind<StartSwimSingal>().AsSingle();
            if (!withPaths)
                return;
            var signals = new PathwaySignals();
            container.BindInstance(signals);
            container.BindInstance(signals.PathDistance);
            container.BindInstance(signals.CreatePath);
            container.BindInstance(signals.PathCreated);
            container.BindInstance(signals.UpdatePath);
            container.BindInstance(signals.СhangePath);
            container.BindInstance(signals.PathDone);
        }
    }
}
