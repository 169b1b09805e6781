/*
 * A HUD window that shows an item's header, its description and up to _effectInfo.Length effect
 * rows, and places itself inside screen margins. ItemDescriptionWindowManager drives it. Listen
 * wires the background button to the close callback and fades the window in. The Set methods fill
 * it. AnimateCanvasGroupOnClose fades it out and calls the stored callback when the fade ends.
 * Update resizes either the empty or the filled panel every frame from the labels' preferred
 * heights, so the layout follows text changes without extra calls.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using InteractableDescription.Views.Helpers;
using Survival.Scales.DataBase;
using Survival.Views.HintStatus.Types;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace InteractableDescription.NewDescriptions.Handlers
{
    /// <summary>
    /// Window that shows descriptions and indicators for item
    /// </summary>
    public class ItemDescriptionWindow : SlidingWindowPrefab
    {
        #region UnityInspector
        
        [SerializeField] private RectTransform _rect;
        [SerializeField] private RectTransform _empty;
        [SerializeField] private RectTransform _filled;
        [SerializeField] private RectTransform _effectsGroup;
        
        [SerializeField] private Text _headerLabel;
        [SerializeField] private Text _infoLabel;
        
        [SerializeField] private UISimpleButton _background;
        
        [SerializeField] private CanvasGroup _cnvsGroup;
        
        [SerializeField] private EffectInfoView[] _effectInfo;
        
        /// <summary>
        /// Each entry pairs a HintDirection with a pointer arrow. ShowPointer activates every entry
        /// matching the direction and never deactivates the others.
        /// </summary>
        [SerializeField] private List<ItemDescriptionPointers> _pointers;
        
        #endregion
        
        [System.Serializable]
        public class ItemDescriptionPointers
        {
            public HintDirection Direction;
            public GameObject Pointer;
        }
        
        private float _closeTimer;
        private System.Action _onClose;
        /// <summary>
        /// SetCloseTimer sets this to true, and it goes back to false when the close fade
        /// completes.
        /// </summary>
        private bool _isCloseProcessNow;
        private bool _isEmpty;
        private float _delta;

        public void Listen(System.Action onClose)
        {
            // The lambda invokes this call's onClose parameter, so the background button closes
            // through the same callback the fade uses. Unlisten removes all of the button's
            // listeners.
            _background.AddListenerHandler(() => onClose());

            AnimateCanvasGroupOnOpen();

            _onClose = onClose;
            
            // Sizes the filled panel at once. After that, Update keeps resizing every frame.
            ResizeFilled();
        }

        public override void Unlisten()
        {
            _background.RemoveAllListeners();
        }

        public void SetTexts(string header, string description)
        {
            _headerLabel.text = header;
            _infoLabel.text = description;
        }

        public void SetPosition(Vector3 pos)
        {
            StartCoroutine(SetPos(pos));
        }

        private IEnumerator SetPos(Vector3 pos)
        {
            // Waits one frame, so a position set in the same frame as Show takes effect on the
            // next frame.
            yield return null;
            
            // Clamps to the screen margins. For example, at 1920x1080, x stays within [192, 1728]
            // and y within [162, 918], so pos.x = 50 becomes 192.
            _rect.localPosition = new Vector3(
                Mathf.Min((1 - ItemDescriptionWindowManager.SCREEN_BORDER_X) * Screen.width, Mathf.Max(pos.x, ItemDescriptionWindowManager.SCREEN_BORDER_X * Screen.width)),
                Mathf.Min((1 - ItemDescriptionWindowManager.SCREEN_BORDER_Y) * Screen.height, Mathf.Max(pos.y, ItemDescriptionWindowManager.SCREEN_BORDER_Y * Screen.height)),
                0
            );
        }

        public void AnimateCanvasGroupOnOpen()
        {
            // Killing the running tween first stops an unfinished close fade, so its OnComplete
            // cannot close a window that has just reopened.
            _cnvsGroup.DOKill();

            _cnvsGroup.alpha = 0f;
            _cnvsGroup.DOFade(1f, 1f);
        }
        
        public void AnimateCanvasGroupOnClose()
        {
            _cnvsGroup.DOKill();

            _cnvsGroup.alpha = 1f;
            // When the one-second fade ends, CompleteCloseAnimation clears the close flag and
            // invokes the callback stored by Listen, which the manager uses to close the window.
            _cnvsGroup.DOFade(0f, 1f).OnComplete(CompleteCloseAnimation);
        }

        private void CompleteCloseAnimation()
        {
            _isCloseProcessNow = false;
            _onClose();
        }
        
        public void SetCloseTimer(float time)
        {
            _closeTimer = time;
            _isCloseProcessNow = true;
        }

        private void Update()
        {
            // With no effects list, the empty panel is resized and the effects group is hidden
            // every frame.
            if (_isEmpty)
            {
                ResizeEmpty();
                _effectsGroup.gameObject.SetActive(false);
            }
            
            // Runs when the window has effects, which switches to the filled layout and shows the
            // effects group.
            if (!_isEmpty)
            {
                ResizeFilled();
                _effectsGroup.gameObject.SetActive(true);
            }

            _delta = Time.deltaTime;
        }

        public float GetRectWidth()
        {
            // Gives the size in the parent's scale. For example, a rect 400 wide at a local scale
            // of 0.5 gives 200.
            return _rect.rect.width * _rect.localScale.x;
        }
        
        public float GetRectHeight()
        {
            return _rect.rect.height * _rect.localScale.y;
        }

        public void SetEmpty(bool isWindowWithoutEffects)
        {
            _isEmpty = isWindowWithoutEffects;
        }

        public void SetEffects(List<WindowView> effects)
        {
            // A null list leaves every slot as it was, including slots hidden by an earlier call.
            if (effects == null) return;
            
            // Slots past the effects count are hidden; slots within it are never reactivated here.
            for (int i = 0; i < _effectInfo.Length; i++)
            {
                if (i < effects.Count)
                {
                    _effectInfo[i].Set(effects[i].Value, effects[i].Icon);
                }
                else
                {
                    _effectInfo[i].gameObject.SetActive(false);
                }
            }
        }

        public void ResizeEmpty()
        {
            float height = _headerLabel.preferredHeight + _infoLabel.preferredHeight;
            // Adds 100 units of padding. For example, a header of 40 and info of 120 give a panel
            // height of 260.
            _empty.sizeDelta = new Vector2(_empty.sizeDelta.x, height + 100);
        }

        public void ResizeFilled()
        {
            // Starts from a base of 25 and adds the height of each active effect row. For example,
            // two rows of 30, a header of 40 and info of 120 give 25+60+40+120 = 245, plus 100 =
            // 345.
            float effectsHeight = 25f;
            for (int i = 0; i < _effectInfo.Length; i++)
            {
                if (_effectInfo[i].gameObject.activeSelf)
                {
                    effectsHeight += _effectInfo[i].GetEffectIndicatorHeight();
                }
            }
            
            float height = _headerLabel.preferredHeight + _infoLabel.preferredHeight + effectsHeight;
            _filled.sizeDelta = new Vector2(_filled.sizeDelta.x, height + 100);
        }

        public void ShowPointer(HintDirection pointerPlace)
        {
            for (int i = 0; i < _pointers.Count; i++)
            {
                if (pointerPlace == _pointers[i].Direction)
                {
                    _pointers[i].Pointer.SetActive(true);
                }
            }
        }

        private void Awake()
        {
            // Rich text is turned on so the translated header and description can carry markup
            // tags.
            _headerLabel.supportRichText = true;
            _infoLabel.supportRichText = true;
        }
    }
}
