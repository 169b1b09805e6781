/*
 * Keeps the player's movement, a UI pointer and the interaction manager, all injected by Zenject,
 * beside an arrow image set in the inspector and a private show flag.
 */
using System.Collections.Generic;
using InteractionObjects;
using Survival.Views;
using Survival.Views.Panels;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets {
public class Navigator : MonoBehaviour {
    [Inject]
    private Movement _player;

    [Inject]
    private UiPointer _uiPointer;

    [Inject]
    private InteractionManager _interaction;

    [SerializeField]
    private Image _arrow;

    private bool _show;

    public void ShowNearInteractionObject() { }

    private int GetNearest(List<InteractionObjectComponent> inters) {
        // Gives 0 for any list, empty or null alike.
        return default(int);
    }

    private void Awake() { }

    public void Hide() { }

    private void Update() { }
}
}
