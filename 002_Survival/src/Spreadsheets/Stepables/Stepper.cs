using System.Collections.Generic;
using System.Linq;
using Zenject;

namespace Spreadsheets.Stepables
{
    /// <summary>
    /// Steps the stepables once a frame: every Step, then every LateStep; a paused one is skipped.
    /// </summary>
    public class Stepper : ITickable, ILateTickable
    {
        [Inject] private List<IStepable> _stepables;
        [Inject] private List<ILateStepable> _lateStepables;

        public void Tick()
        {
            foreach (var stepable in _stepables.Where(stepable => !stepable.IsPaused).ToArray())
                stepable.Step();
        }

        public void LateTick()
        {
            foreach (var stepable in _lateStepables.Where(stepable => !stepable.IsPaused).ToArray())
                stepable.LateStep();
        }
    }
}
