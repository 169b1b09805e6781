using System.Linq;
using Zenject;

namespace DefaultNamespace
{
    public partial class AlertsManager
    {
        /// <summary>
        /// The two alert lines: the priority alert and the second one below it.
        /// </summary>
        [Inject(Id = "priority")] private UIAlert _priorityAlert;
        [Inject(Id = "second")] private UIAlert _secondAlert;

        private readonly AlertsShow _alertsShow;
        private readonly AlertsHide _alertsHide;

        /// <summary>
        /// An alert the game asks for through AlertsShow, in its colour, kept until hidden when permanent.
        /// </summary>
        private void OnAlertsShow() => Show(new AlertValue
        {
            Uid = _alertsShow.Uid,
            Txt = _alertsShow.Text,
            Time = _alertsShow.Time,
            Color = _alertsShow.Color == AlertColor.Red ? AlertParameters.Color.Red : AlertParameters.Color.Orange,
            IsPermanent = _alertsShow.IsPermanent
        });

        /// <summary>
        /// Hides the alert shown under the uid AlertsHide names.
        /// </summary>
        private void OnAlertsHide()
        {
            var value = _values.FirstOrDefault(x => x.Uid == _alertsHide.Uid);
            if (value != null)
                Hide(value.Type);
        }
    }
}
