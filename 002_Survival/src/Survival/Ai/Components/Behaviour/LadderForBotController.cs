/*
 * Copies each frame whether the player is on a ladder into every ladder listed by PlaceManager.
 * True is written at once, and false only after a 30-frame hold.
 */
using System.Collections.Generic;
using Data.Location;
using Survival.Controllers;
using Survival.Views;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Components.Behaviour {
    public class LadderForBotController : MonoBehaviour {
        [Inject] private Movement _movement;
        
        private List<LadderForBot> _ladders;
        private int _pauseTicks;

        private void Awake() => 
            _ladders = PlaceManager._ladders;

        private void Update() {
            if (_movement.UseLadder) _pauseTicks = 0;
            // The counter tops out at 30. It is reset while on a ladder, so after the player steps
            // off it counts 2, 3, ... 30, and from that frame on false is written every frame.
            if (_pauseTicks < 30) _pauseTicks++;
            foreach (var ladder in _ladders) {
                if (ladder != null && (_movement.UseLadder || _pauseTicks == 30)) {
                    ladder._isPlayer = _movement.UseLadder;
                }
            }
        }
    }
}
