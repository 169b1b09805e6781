/*
 * View for one quest step, holding a toggle and a text label; its Set body is empty.
 */
namespace InteractableDescription.Views.Helpers
{
    public class QuestStep : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField] // 0x18
        private UnityEngine.UI.Toggle _toggle;
        [UnityEngine.SerializeField] // 0x20
        private TMPro.TMP_Text _text;
        public void Set(string text, bool done) { }
    }
}
