/*
 * Component holding references to the construction view and the preview view.
 */
using DefaultNamespace.Preview;
using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    public class NewBuildView : MonoBehaviour
    {
        public NewBuildConstructionsView BuildView;
        public NewBuildPreviewView PreviewView;
    }
}
