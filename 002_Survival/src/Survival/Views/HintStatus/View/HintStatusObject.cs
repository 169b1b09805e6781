/*
 * Fills a hint box with a header and text and sizes the box to fit them.
 */
using Survival.Views.HintStatus.Data;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.HintStatus.View
{
    public class HintStatusObject : HintStatusObjectAbstract
    {
        [SerializeField] protected RectTransform _box;
        [SerializeField] private Text _header;
        [SerializeField] protected Text _text;
        [SerializeField] protected RectTransform _textRect;

        public override void SetData(HintStatusDataBase data)
        {
            // The header object shows only for HintStatusData with WithHeader set, but its text is
            // still written.
            if (_header != null)
            {
                var statusData = data as HintStatusData;
                _header.gameObject.SetActive(statusData != null && statusData.WithHeader);
                _header.text = data.Header;
            }

            _text.text = data.Text;
        }

        public override void Resize()
        {
            var headerHeight = _header == null ? 0 : _header.preferredHeight;

            // Width follows the text alone, while height adds header and text. Example: a 200×40
            // text under a 24-high header gives a 200×64 box.
            _box.sizeDelta = new Vector2(_text.preferredWidth, headerHeight + _text.preferredHeight);
        }
    }
}
