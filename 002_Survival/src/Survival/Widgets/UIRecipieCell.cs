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

    /// <summary>
    /// Sets the recipe and listens to a click on it.
    /// </summary>
    public void Set(StationRecipe recipie, Action onClick)
    {
        Set(recipie);
        Listen(onClick);
    }

    /// <summary>
    /// The chosen recipe's cell is selected.
    /// </summary>
    public void Select() => _interactable.Select();

    public void Deselect() => _interactable.Deselect();

    /// <summary>
    /// Shows the lock over a recipe the player can't make.
    /// </summary>
    public void RefreshLocked() => _blockedSprite.gameObject.SetActive(_blockedSprite.enabled);
}
}
