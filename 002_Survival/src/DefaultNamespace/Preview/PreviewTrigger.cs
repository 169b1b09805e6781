using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class PreviewTrigger : MonoBehaviour
    {
    }
}
