/*
 * On Awake, copies the static New Year flag from NewYearSkinInitializer and, when it is true,
 * activates the New Year object and deactivates the ordinary one.
 */
using UnityEngine;

namespace DefaultNamespace.NewYear
{
    public class NewYearConstructionChanger : MonoBehaviour
    {
        [SerializeField] private GameObject _ordinary;
        [SerializeField] private GameObject _newYear;

        private bool _isNewYearSkin = default;
        
        private void Awake()
        {
            // With the flag false, this matches the default and returns, so both objects keep
            // their scene-set active states.
            if (_isNewYearSkin == NewYearSkinInitializer.NewYearSkin) return;
            
            _isNewYearSkin = NewYearSkinInitializer.NewYearSkin;
            ChangeSkin();
        }

        private void ChangeSkin()
        {
            _newYear.SetActive(_isNewYearSkin);
            _ordinary.SetActive(_isNewYearSkin == false);
        }
    }
}
