using UnityEngine;

/// <summary>
/// Fits the extendable inventory panel to its cells (a serialized part of the panel).
/// </summary>
public class NewInventorySizeFitter : MonoBehaviour
{
}
