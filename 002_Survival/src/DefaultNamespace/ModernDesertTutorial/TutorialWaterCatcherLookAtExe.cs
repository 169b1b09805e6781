/*
 * Tutorial step tied to a water catcher station that listens for statistics events while it is
 * active. StartQuest subscribes OnStatistics and calls the inherited Show. EndQuest unsubscribes,
 * and Dispose calls EndQuest so the handler is detached when the object is disposed. Once the
 * water catcher cell count statistic reaches 1, the alerts for each container station's container
 * type are hidden.
 */
using System;
using System.Linq;
using Acme.Cloud.DataService.Controllers;
using Survival.Components;
using Survival.Controllers;
using DefaultNamespace.ModernQuestsSystem;

namespace DefaultNamespace.ModernDesertTutorial
{
    public class TutorialWaterCatcherLookAtExe : AbstractExeWithLookAtStation, IDisposable
    {
        private readonly AlertsShow _alertsShow;
        private readonly StationManager _stationManager;
        private readonly AlertsHide _alertsHide;
        private readonly Statistics.Signals.StatisticsHappened _statisticsHappened;

        public override string Quest => "неизвестный";

        private void OnStatistics(string value, int count)
        {
            // Any other statistic name, or a count of 0 or below, is ignored.
            if (value == "WaterCatcherCellCountQuest" && count >= 1)
            {
                // The cast throws if a Container-type station's instance is not a
                // ContainerStationInstance; each matching container type is hidden by its string
                // name.
                foreach (var containerType in UIStationComponent
                    .UIStationComponents
                    .Select(component => component
                        .GetStationInstance())
                    .Where(x => x.StationConfig.Type == global::Survival.Models.StationType.Container)
                    .Select(x => x)
                    .Cast<ContainerStationInstance>()
                    .Select(instance => instance.Container.Model.Type))
                {
                    _alertsHide.Hide(containerType.ToString());
                }
            }
        }

        private SequenceStationCellState GetStationStatus(string stationName)
        {
            // The first station whose prefab name matches is used; later stations with the same
            // name are not checked.
            var component = UIStationComponent.UIStationComponents
                .FirstOrDefault(x => x.GetStationInstance().Model.StationPrefab == stationName);
            if (component == null)
            {
                return SequenceStationCellState.Undefined;
            }

            var instance = component.GetStationInstance();
            var repository = ContainerRepository.Create(instance.GetInstanceId());
            var items = repository.ReadOrCreateDefault();
            // Any stored item means Filled and an empty repository gives Empty, while a station
            // that is not found returns Undefined earlier.
            return items.Any() ? SequenceStationCellState.Filled : SequenceStationCellState.Empty;
        }

        public override void StartQuest()
        {
            _statisticsHappened.NewEvent += OnStatistics;
            Show();
        }

        public override void EndQuest()
        {
            _statisticsHappened.NewEvent -= OnStatistics;
        }

        public void Dispose()
        {
            EndQuest();
        }
    }
}
