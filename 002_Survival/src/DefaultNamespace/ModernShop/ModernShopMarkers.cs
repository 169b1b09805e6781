/*
 * Keeps a shop mail count fresh in a static field and drives the look of a shop rubric button.
 * RedMarkerForShop, stepped each frame, copies the mail manager's message count into ScoreMarked
 * about once a second, where other views poll it. RubricButton shows a rubric's icon, name,
 * selection, mail badge, divider lines, ribbon, "soon" text and red mark.
 */
using DefaultNamespace.ModernShop.Mail;
using Spreadsheets.Stepables;
using Survival.Windows.Panels;
using Acme.Localization.Controllers;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Survival.Widgets.UI.Button;
using ModernShop.Cells;

namespace DefaultNamespace.ModernShop
{
    public class RedMarkerForShop : IStepable
    {
        public static int ScoreMarked;
        private readonly MailManager _mailManager;
        private float _pauseTime;
        public bool IsPaused { get; }
        
        public void Step(){
            _pauseTime += Time.deltaTime;

            // Steps are skipped until a full second has built up; resetting to zero drops any
            // overshoot, so the count refreshes at most once a second.
            if (_pauseTime < 1f)
                return;
            
            _pauseTime = 0f;
            ScoreRedMark();
        }
        
        private void ScoreRedMark(){
            int countMail = _mailManager.GetMessages().Count;
            ScoreMarked = countMail;
        }
    }
    public class RubricButton : UISimpleButton
    {
        [SerializeField] private UnityEngine.UI.Image _icon;
        [SerializeField] private Text _name;
        [SerializeField] private GameObject _selectImage;
        
        [Header("Mail")]
        [SerializeField] private GameObject _mailMark;
        [SerializeField] private Text _mailCounter;
        
        [Header("Optionals")]
        [SerializeField] private GameObject _lineUp;
        [SerializeField] private GameObject _lineBottom;
        [SerializeField] private ModernShopRibbon _ribbon;
        [SerializeField] private Text _soon;
        [SerializeField] private GameObject _redMarkImage;
        
        [Inject] private ModernShopData _data;

        public void Set(string icon, string name)
        {
            // Calls the private one-argument overload, which loads the sprite from Resources by
            // that path.
            Set(icon);
            _name.text = name;
        }
        public void Select(bool enable)
        {
            // Toggles only this button's highlight; ModernShopView.SelectRubric keeps one rubric
            // selected at a time.
            _selectImage.SetActive(enable);
        }
        public void SetMailCounter(int count)
        {
            // Zero or negative hides both badge and counter; 1 to 98 show the number, 99 and above
            // show "99+".
            if(count <= 0){
                _mailMark.SetActive(false);
                _mailCounter.gameObject.SetActive(false);
            } else{
                _mailMark.SetActive(true);
                _mailCounter.gameObject.SetActive(true);
                _mailCounter.text = count < 99 ? count.ToString() : "99+";
            };
        }

        public void SetLines(bool lineUp, bool lineBottom)
        {
            _lineUp.SetActive(lineUp);
            _lineBottom.SetActive(lineBottom);
        }

        public void SetRibbon(TypeRibbon type)
        {
            _ribbon.Set(type);
        }

        public void SetSoon(string soonText)
        {
            // Turns the text on, but nothing here turns it off again.
            _soon.gameObject.SetActive(true);
            _soon.text = soonText;
        }
        public void SetRedMark(bool isRedMark)
        {
            _redMarkImage.SetActive(isRedMark);
        }

        /// <summary>
        /// Shows the rubric's icon.
        /// </summary>
        private void Set(string icon)
        {
            _icon.sprite = Resources.Load<Sprite>(icon);
        }
    }
}
