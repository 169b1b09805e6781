using System.Collections.Generic;
using InteractableDescription.Abstracts;
using InteractableDescription.NewDescriptions.Handlers;
using UnityEngine;

namespace InteractableDescription.NewDescriptions {
    public class NewDescriptionsStarter : Zenject.IInitializable {
        private readonly List<IDescriptionHandler> _handlers;
        private readonly NewDescriptionsSignal _signal;

        /// <summary>
        /// Every click on an object with a description comes here.
        /// </summary>
        public void Initialize() {
            _signal.onLongClick += OnStart;
        }

        /// <summary>
        /// Handlers are tried in list order and the first whose Check returns true acts and stops the search;
        /// if none accepts, the click is ignored.
        /// </summary>
        private void OnStart(GameObject go, ClickType clickType) {
            foreach (var handler in _handlers) {
                if(handler.Check(go)) {
                    handler.Act(go, clickType);
                    break;
                }
            }
        }
    }
}
