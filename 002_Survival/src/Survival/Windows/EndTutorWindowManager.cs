/*
 * Pop-up manager for the end-of-tutorial window. Its Show and Listen only call the base window
 * manager and add nothing of their own.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Construct.Replace.Signals;
using Containers.Controllers;
using Survival.Signals;
using Things.Models;
using UnityEngine;

namespace Survival.Windows {
    public class EndTutorWindowManager : AbstractWindowManager, IPopUp {
        private readonly Survival.Views.UIView.EndTutorWindow _view;
        private readonly OnBack _onBack;
        private readonly ReplaceSignals _replaceSignals;

        public override void Show() {
            base.Show();
        }

        public override void Listen() {
            base.Listen();
        }
    }
}
