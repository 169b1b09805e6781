/*
 * Keeps a splash object alive across scene loads while advertising starts up. When Show was called
 * before Start, Start creates a canvas object in the scene root and detaches this object as a
 * persistent root. Hide destroys it, and regaining focus hides it half a second later.
 */
using Installers;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    public class AdvertiseSplash : MonoBehaviour
    {
        private bool _show;
        private void Start()
        {
            if (!_show)
                return;
            var go = new GameObject("AdvertiseSplash");
            BootInstaller.TryInstantiateIntoSceneRoot(go);
            go.AddComponent<Canvas>();
            go.AddComponent<CanvasScaler>();
            SetParent();
        }

        public void Show() =>  _show = true;

        private void SetParent()
        {
            transform.SetParent(null);
            transform.localScale = Vector3.one;
            transform.localPosition = Vector3.zero;
            DontDestroyOnLoad(gameObject);
        }
        
        public void Hide()
        {
            Destroy(gameObject);
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            if (hasFocus)
                LeanTween.delayedCall(0.5f, Hide);
        }
    }
}
