using DG.Tweening;
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

public class InteractableSelecterInventory : MonoBehaviour
{
    [SerializeField] private Image _circle;
    private Image _finger;

    private void Awake()
    {
        // Finger is the Image on this object and stays null until Awake runs.
        _finger = GetComponent<Image>();
    }

    public Image Finger => _finger;
    
    public Image Circle => _circle;

    /// <summary>
    /// Takes the selection off the target: hides the finger and circle where they sit on it.
    /// </summary>
    public void Remove(GameObject target)
    {
        if (transform.parent == target.transform)
            gameObject.SetActive(false);
    }

    /// <summary>
    /// The inventory's selectable entries, the selecter moves among.
    /// </summary>
    public readonly System.Collections.Generic.List<InteractableInterface.Interfaces.IInteractableComponent> Components = new System.Collections.Generic.List<InteractableInterface.Interfaces.IInteractableComponent>();

    public void AddInteractableComponentSimple(InteractableInterface.Interfaces.IInteractableComponent component) => Components.Add(component);

    public void DeleteInteractableComponentSimple(InteractableInterface.Interfaces.IInteractableComponent component) => Components.Remove(component);
}
