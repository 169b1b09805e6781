/*
 * Window manager for a holiday item purchase popup, opened with a Data value. Data bundles cost
 * strings, the items as ingredients, an Android flag and a callback that takes a button index.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Things.Models;

namespace DefaultNamespace.NewYear.Popup
{
    public class NewYearItemPurchaseManager : AbstractWindowManager, IOpen<NewYearItemPurchaseManager.Data>, IPopUp
    {
        private readonly NewYearItemPurchaseView _view;
        private readonly Acme.Gui.Signals.OnBack _onBack;
        private Action<int> _onButtons;

        public override void Listen()
        {
        }

        private void OnButton(int index)
        {
        }

        private void OnClose()
        {
        }

        public void Open(Data data)
        {
        }

        public class Data
        {
            public string[] Costs;
            public List<Ingredient> Items;
            public bool Android;
            public Action<int> OnButtons;
        }
    }
}
