/*
 * One diary record row with a header, a body text and a "new" mark. Set(DiaryValue) stores the
 * uid, looks the texts up through the LocalizationManager singleton and shows or hides the mark.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.UltraModern
{
    public class UltraModernDiaryRecordView : MonoBehaviour
    {
        [SerializeField] 
        private Text _header;
        [SerializeField] 
        private Text _mainTxt;
        [SerializeField] 
        private CanvasGroup _signNewRecord;
        [HideInInspector] 
        public string Uid;

        public void Set(string head, string txt)
        {
            _header.text = head;
            _mainTxt.text = txt;
        }

        public float GetTextSize()
        {
            // This is the body's preferred height for its current text, which layout code can use
            // to size the row.
            return _mainTxt.preferredHeight;
        }
        
        public void SetNew(bool isNew)
        {
            // The mark is hidden through its alpha, and its object stays active.
            _signNewRecord.alpha = isNew ? 1 : 0;
        }

        public void SetRead()
        {
            SetNew(false);
        }

        /// <summary>
        /// The record's texts (localized), its uid and whether it is new.
        /// </summary>
        public void Set(DiaryValue value)
        {
            Uid = value.Uid;
            var localization = Acme.Localization.Controllers.LocalizationManager.Instance;
            Set(localization.Get(value.LocalizationName), localization.Get(value.LocalizationDescr));
            SetNew(value.IsNew);
        }

        /// <summary>
        /// This is the inverse of SetNew: SetRead(true) hides the mark and SetRead(false) shows it.
        /// </summary>
        public void SetRead(bool isRead) => SetNew(!isRead);
    }
}
