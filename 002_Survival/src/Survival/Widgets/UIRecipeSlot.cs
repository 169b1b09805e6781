using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Survival.Widgets {
/// <summary>
/// Recipe list entry that reports its index to the selection callback when clicked.
/// </summary>
public class UIRecipeSlot : MonoBehaviour, IPointerClickHandler {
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

    public void Set(string header, string icon) { }

    public void Listen(int index, Action<int> onSelect) { }

    public void Unlisten() { }

    public void Select() { }

    public void Deselect() { }

    public void OnPointerClick(PointerEventData eventData) { }
}
}
