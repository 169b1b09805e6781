/*
 * Creates seven images under this object. Each is placed from a fixed x table, mirrored when _left
 * is false. StartNewLine runs an endless LeanTween loop for one index: show, rise, fade, reset,
 * repeat.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Other
{
    public class PhoneCallSounds: MonoBehaviour
    {
        [SerializeField] private bool _left;
        private Image[] _images;
        private float[] _startXPos;

        private void Start()
        {
            _images = new Image[7];
            // One entry per image; index selects the x here and in StartNewLine.
            _startXPos = new[]{200f, 100, 0, -100, -200, -300, -400};
            for (int i = 0; i < 7; i++)
            {
                InitImage(i);
                InitStart(i);
            }
            
        }

        private void InitStart(int index)
        {
            int oneSide = 1;
            // oneSide is -1 when _left is false, so every candidate x is mirrored.
            if (!_left) oneSide = -1;
                
            // With _left false, the first option puts index 1 at (-100, 0). The other two raise y
            // by 100 per index, starting at 100 for index 0.
            var start = 4.8f > Random.value ? new Vector2(_startXPos[index] * oneSide, 0) :
                3.6f > Random.value ? new Vector2(0, 100f + (index * 100f))
                : new Vector2(_startXPos[index] * -.4f * oneSide, 100f + (index * 100f));
            _images[index].transform.localPosition = start;
        }

        private void InitImage(int index)
        {
            var _image = new GameObject($"Image_{index}");
            _image.transform.SetParent(transform);
            _image.transform.localPosition = new Vector3(_startXPos[index], 0, 0);
            var rectImage =_image.AddComponent<RectTransform>();
            // Each image is 80 × 80, scaled up by 1.2 on x and y.
            rectImage.sizeDelta = new Vector2(80, 80);
            rectImage.localScale = new Vector3(1.2f, 1.2f, 1);
            _images[index] = _image.AddComponent<Image>();
            _images[index].sprite = VolumeIcons.GetSprite(0);
        }

        public void StartNewLine(int index)
        {
            // The zero duration sets alpha 155 immediately.
            LeanTween.color(_images[index].rectTransform, new Color32(255, 255, 255,155), 0f);
            // The target y is the table entry plus 100, e.g. 300 for index 0. The rise takes 0.2 s
            // for entries of ±100 (indices 1 and 4) and about 0.143 s otherwise.
            LeanTween.moveLocalY(_images[index].gameObject, _startXPos[index] + 100,  5f /(Mathf.Abs(_startXPos[index]) == 100 ? 25 : 35)).setOnComplete(
                () =>
                {
                    // The fade lasts the rise time divided by a random integer from 1 to 14.
                    LeanTween.color(_images[index].rectTransform, new Color32(255, 255, 255,0), 5f /(Mathf.Abs(_startXPos[index]) == 100 ? 25 : 35)/Random.Range(1, 15)).setOnComplete(
                        () =>
                        {
                            InitStart(index);
                            // The method restarts itself from a new start point, so the loop for
                            // this index never ends.
                            StartNewLine(index);
                        });
                });
        }
    }
}
