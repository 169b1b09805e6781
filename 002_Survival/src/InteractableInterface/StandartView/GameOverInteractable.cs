/*
 * Shows a Data entry's Text in the assigned UI Text; GameOverInteractableGroup fills and toggles
 * these.
 */
using UnityEngine.UI;
using InteractableInterface.Interfaces;

namespace InteractableInterface.StandartView
{
    public class GameOverInteractable : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField] private Text _text;
        
        public void Set(Data data)
        {
            _text.text = data.Text;
        }
    }
}
