using System;
using Acme.Localization.Controllers;
using InteractableInterface.StandartView;
using Survival.Models;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets {
/// <summary>
/// Unity adds the InteractableComponent automatically when this cell is attached to an object.
/// </summary>
[RequireComponent(typeof(InteractableComponent))]
public class UIRecipieCell : MonoBehaviour {
    [SerializeField]
    private InteractableComponent _interactable;

    [SerializeField]
    private GameObject _resource;

    [SerializeField]
    private Image _recipieIcon;

    [SerializeField]
    private Image _blockedSprite;

    [SerializeField]
    private GridLayoutGroup _resourceGrid;

    [SerializeField]
    private Text _recipieLable;

    /// <summary>
    /// Injected by Zenject; null until injection has run.
    /// </summary>
    [Inject]
    private LocalizationManager _localization;

    private Image[] _resources;

    private UISimpleButton _button;

    /// <summary>
    /// Always returns null, not the serialized _interactable.
    /// </summary>
    public InteractableComponent InteractableComponent { get { return null; } }

    private void Awake() { }

    public void Listen(Action onClick) { }

    public void Unlisten() { }

    /// <summary>
    /// canCreate defaults to true, so callers that omit it get an unblocked recipe.
    /// </summary>
    public void Set(StationRecipe recipie, bool canCreate = true) { }

    public void CanCreate(bool isCan) { }
}
}
