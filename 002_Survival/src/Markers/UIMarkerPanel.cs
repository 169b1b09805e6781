/*
 * One marker on screen: the view scales it to show or hide it, places it from a world point, and
 * sets its rhombus, colours, arrow and timer, while pointer presses shrink it briefly. The arrow
 * is made on first use, and the icon sprite is remembered so SetTimer can restore it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Markers
{
    public class UIMarkerPanel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        private Image _romb;
        [SerializeField]
        private Image _sprite;
        [SerializeField]
        private GameObject _arrowPrefab;
        [SerializeField]
        private Slider _slider;
        [SerializeField]
        private Text _timer;
        [SerializeField]
        private Image _fill;
        [SerializeField]
        private Image _addRomb;
        private const float PRESS_SCALE = 0.85f;
        private const float PRESS_TIME = 0.05f;
        private GameObject _arrow;
        private static readonly int Flash = Shader.PropertyToID("_Flash");
        private readonly Color32 _inProcess = new Color32(143, 229, 166, 255);
        private readonly Color32 _processDone = new Color32(129, 185, 84, 255);
        private Sprite _oldGrowSprite;

        /// <summary>
        /// Twice the rhombus's local y: a y of 20 gives 40.
        /// </summary>
        public float Size => _romb.rectTransform.localPosition.y * 2f;

        public void SetIcon(string icon)
        {
            _sprite.sprite = Acme.Extensions.ObjectExtensions.LoadSprite(icon);
            _oldGrowSprite = _sprite.sprite;
            _sprite.SetNativeSize();
        }
        
        public void SetRomb(string icon)
        {
            _romb.sprite = Acme.Extensions.ObjectExtensions.LoadSprite(icon);
            _romb.SetNativeSize();
        }

        public void SetColor(Color iconColor, Color circleColor)
        {
            _addRomb.color = iconColor;
            _romb.color = circleColor;
        }
        
        public void Scale(float value)
        {
            // A value of 1 gives scale 1.5, and 0 collapses the panel while it stays active.
            transform.localScale = new Vector3(1.5f, 1.5f, 1.5f) * value;
        }
        
        public void Activate()
        {
            gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }

        public void SetPosition(Vector3 position)
        {
            // WorldToScreenPoint returns pixels with the depth in z, and that vector goes straight
            // into the position.
            position = Camera.main.WorldToScreenPoint(position);
            transform.position = position;
        }

        public void CreateArrow(Vector3 position, float size)
        {
            if (_arrow == null)
            {
                _arrow = Instantiate(_arrowPrefab, transform);
            }

            _arrow.transform.position = position;
            // The size is doubled: 30 gives a 60 by 60 arrow.
            _arrow.GetComponent<RectTransform>().sizeDelta = new Vector2(size, size) * 2;
        }
        
        public void ShowArrow(bool show)
        {
            if (_arrow == null)
            {
                return;
            }

            _arrow.SetActive(show);

            if (show == true)
            {
                // Unity's object-to-bool conversion gives 0 for an assigned, living _addRomb and 1
                // otherwise, and that value is written to the icon's Flash shader property.
                int hideRom = _addRomb ? 0 : 1;

                MaterialPropertyBlock block = new MaterialPropertyBlock();
                block.SetInt(Flash, hideRom);

                _sprite.SetPropertyBlock(block);
            }
        }

        public void SetTimer(string time, float normalTime, bool growTimer)
        {
            // Hides only on exactly null, 0 and false together; any other combination shows the
            // slider and the text.
            if (time == null && normalTime == 0f && growTimer == false)
            {
                _slider.gameObject.SetActive(false);
                _timer.gameObject.SetActive(false);
            }
            else
            {
                if (_oldGrowSprite != null)
                {
                    _sprite.sprite = _oldGrowSprite;
                }
                _slider.gameObject.SetActive(true);
                _timer.gameObject.SetActive(true);
                _slider.value = normalTime;
                _timer.text = time;

                // Progress of 1 or more, such as a clamped timer, turns the fill to the done
                // colour; 0.99 keeps the in-process one.
                if (normalTime >= 1f)
                {
                    _fill.color = _processDone; 
                }
                else
                {
                    _fill.color = _inProcess;
                }
            }
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Release tweens back to 1, not to the 1.5 set by Scale(1f); the view's next redraw
            // sets the scale again.
            transform.localScale = Vector3.one * PRESS_SCALE;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // DOComplete ends any running tween on the transform first, so the new one starts from
            // a settled scale.
            transform.DOComplete();
            transform.DOScale(Vector3.one, PRESS_TIME);
        }
    }
}
