using System.Collections.Generic;
using Zenject;

namespace Spreadsheets.Stepables
{
    /// <summary>
    /// Steps the scene's stepables once a frame, skipping the paused ones.
    /// </summary>
    public class Stepper : ITickable
    {
        [Inject] private List<IStepable> _stepables;

        public void Tick()
        {
            foreach (var stepable in _stepables)
                if (!stepable.IsPaused)
                    stepable.Step();
        }
    }
}
