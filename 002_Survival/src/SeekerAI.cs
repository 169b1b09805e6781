using UnityEngine;

/// <summary>
/// The path-seeking component of a moving character; the move sample only takes its transform.
/// </summary>
public class SeekerAI : MonoBehaviour
{
}
