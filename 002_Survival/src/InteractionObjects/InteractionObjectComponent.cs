using System;
using System.Collections.Generic;
using Acme.Gui.Signals;
using InteractionObjects.Model;
using static InteractionObjects.InteractionObjectsInstaller;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace InteractionObjects
{
    /// <summary>
    /// Interaction point placed in the world; raises InteractionSignal when born and when the
    /// player enters its trigger, and runs UnityEvents bound to its current step.
    /// </summary>
    public class InteractionObjectComponent : MonoBehaviour
    {
        public string Uid;
        public Transform MarkerPosition;
        [SerializeField] private bool _enableOnStart = true;
    
        [Header("Events"), SerializeField] private List<Events> _events = null;
        [Serializable]
        private class Events
        {
            public int Step;
            public UnityEvent Event;
        }

        /// <summary>
        /// Current step, changed only through IncStep and DoEvent; DoEvent matches it against
        /// Events.Step.
        /// </summary>
        private int _step;
        /// <summary>
        /// Steps listed here make DoEvent step back by one, so the same step can fire again;
        /// duplicates are allowed and change nothing.
        /// </summary>
        private List<int> _repeatsInSteps = new List<int>();

        private InteractionSignal _interactionSignal;
        private InteractionEnable _interactionEnable;
        private bool _isListen = false;
        private bool _isSubscribed = false;

        /// <summary>
        /// Zenject calls this during injection, before Start, so the Born signal goes out before
        /// any listener is registered here.
        /// </summary>
        [Inject]
        private void Initialize(InteractionEnable interactionEnable, InteractionSignal interactionSignal)
        {
            _interactionEnable = interactionEnable;
            _interactionSignal = interactionSignal;
        
            Born();
        }

        private void Start()
        {
            // With _enableOnStart off, the object is registered and subscribed but does not
            // listen until OnEnableComponent turns it on.
            _isListen = _enableOnStart;
            _isSubscribed = true;
            _interactionEnable.Signal.AddListener(OnEnableComponent);
            InteractionObjectsModel.AddComponent(this);
        }
    
        /// <summary>
        /// Взаимодействие находится в мире
        /// </summary>
        private void Born()
        {
            SendSignal(InteractionAction.IWasBorn);
        }

        private void OnEnableComponent(string uid)
        {
            // One InteractionEnable signal reaches every component; only the one whose Uid matches
            // starts reacting to the player.
            if (Uid == uid)
            {
                _isListen = true;
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (_isListen)
            {
                if (other.gameObject.CompareTag("Player"))
                {
                    SendSignal(InteractionAction.CameToArea);
                }
            }
        }
    
        private void SendSignal(InteractionAction action)
        {
            _interactionSignal.Invoke(new InteractionSignalModel(Uid, action, MarkerPosition));
        }

        public void ClearRepeats()
        {
            _repeatsInSteps.Clear();
        }

        public void AddRepeatsInSteps(int repeats)
        {
            _repeatsInSteps.Add(repeats);
        }

        public void IncStep()
        {
            _step++;
        }

        public int GetStep()
        {
            return _step;
        }

        /// <summary>
        /// Runs every event for this step in list order, then steps back by one if the step is
        /// listed as a repeat, e.g. step 3 in repeats leaves _step at 2.
        /// </summary>
        private void DoEvent(int step)
        {
            var events = _events.FindAll(x => x.Step == step);
            if (events.Count > 0)
            {
                foreach(var ev in events)
                {
                    ev.Event.Invoke();
                }
            }

            if (_repeatsInSteps.Contains(step))
            {
                _step--;
            }
        }

        /// <summary>
        /// Removes the entry from the model before destroying the GameObject, so the model never
        /// keeps a destroyed component.
        /// </summary>
        public void Destroy()
        {
            InteractionObjectsModel.DestroyComponent(this);
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            // _isSubscribed is set only together with AddListener, so RemoveListener runs only when a
            // listener was added.
            if (_isSubscribed)
            {
                _interactionEnable.Signal.RemoveListener(OnEnableComponent);
            }
        }

        /// <summary>
        /// The point's data (its events by step), which the interaction manager gives it as it is born.
        /// </summary>
        private InteractionObject _data;

        public void SetData(InteractionObject data) => _data = data;

        /// <summary>
        /// The event of the current step, or null when the point has no more.
        /// </summary>
        public EventsByRules GetEvents() =>
            _data?.Events != null && _step >= 0 && _step < _data.Events.Count ? _data.Events[_step] : null;

        public string GetPicture() => GetEvents()?.Picture;

        /// <summary>
        /// Runs the events bound to the current step.
        /// </summary>
        public void DoEvent() => DoEvent(_step);
    }
}
