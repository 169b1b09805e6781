using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Survival.Widgets {
/// <summary>
/// Recipe list entry that reports its index to the selection callback when clicked.
/// </summary>
public class UIRecipeSlot : MonoBehaviour, IPointerClickHandler, Survival.Interfaces.IUICraftingController {
    [SerializeField]
    private Image _icon;

    [SerializeField]
    private Image _selection;

    [SerializeField]
    private Text _name;

    /// <summary>
    /// Index given to Listen and handed back to the selection callback.
    /// </summary>
    private int _index;

    private Action<int> _onSelect;

    public void Set(string header, string icon) { _name.text = header; _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}"); }

    public void Listen(int index, Action<int> onSelect) { _index = index; _onSelect = onSelect; }

    public void Unlisten() { _onSelect = null; }

    public void Select() { _selection.enabled = true; }

    public void Deselect() { _selection.enabled = false; }

    public void OnPointerClick(PointerEventData eventData) { _onSelect?.Invoke(_index); }

    /// <summary>
    /// The slot's header at its place in the list; a select handed on without the index; a blink
    /// (and a flash) marks the slot the player is led to; Finished once the slot shows.
    /// </summary>
    public void Set(string header, int index) { _name.text = header; _index = index; }

    public void Listen(Action onSelect) => Listen(_index, i => onSelect());

    public void Blink(bool blink) => _selection.enabled = blink;

    public void Flash() => Select();

    public bool Finished => isActiveAndEnabled;

    public void Listen(Action<int> onSelect) => Listen(_index, onSelect);

    /// <summary>
    /// The recipes the slot shows: their names, with the first one's icon.
    /// </summary>
    public Things.Models.IFactoryController Factory { get; private set; }

    public void Fill(Things.Models.IFactoryController factory) {
        Factory = factory;
        Set(string.Join(", ", System.Array.ConvertAll(factory.Recipes, x => x.Uid)), factory.Recipes.Length > 0 ? factory.Recipes[0].Icon : null);
    }
}
}
