/*
 * Routes eating to the consumator: the parameterless Act uses it without a cell and Act(Cell) uses
 * it on a cell. Every state query (IsActual, Check and IsUse) returns false, so the activity never
 * stays active.
 */
using Containers.Models;
using Containers.Controllers;
using Survival.Interfaces;
using Survival.Windows;
using Survival.Controllers;
using Things.Enums;
using JetBrains.Annotations;

namespace Survival.Activities
{
    public class Consume : IActivityOld, IActivity
    {
        private readonly StackContainer _container;
        private readonly Consumator _consumator;

        private bool _isCheck;

        public ThingUse Type => ThingUse.Consume;

        public string Icon => null;

        [UsedImplicitly]
        public int Priority => Act_Priorites.Consumator;

        public bool IsActual(ScreenState state)
        {
            return false;
        }

        /// <summary>
        /// Entry point for the older interface; unlike Act(Cell), it passes the consumator no cell.
        /// </summary>
        public void Act()
        {
            _consumator.Use();
        }

        public bool Check()
        {
            return false;
        }

        /// <summary>
        /// As the HUD's slot activity: it takes food, eats the tapped cell's and is done at once.
        /// </summary>
        public bool CanUse(Things.Models.Item item) => item.OnConsume != null;

        public void Act(Cell cell) => _consumator.Use(cell);

        public bool IsUse() => false;

        public void Disable()
        {
        }
    }
}
