/*
 * A Unity panel view that creates theme buttons and record views from prefabs and shows the
 * records one page at a time. GenerationPages splits the stacked record views into pages by their
 * heights and stores each page's start offset in _pagesStart. ShowPage scrolls the record
 * container to that offset and toggles record visibility. GetRecordsForPage and GetPageForRecord
 * use the same offsets. These page methods need CreateRecords and then GenerationPages to have
 * run, and page numbers are 0-based.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Acme.Localization.Enums;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace
{
    public class DiaryPanelView : AbstractPanel
    {
        [SerializeField, Header("Themes")] private DiaryThemeView _themePrefab;
        [SerializeField] private Transform _themePlace;

        [SerializeField, Header("Records")] private DiaryRecordView _recordPrefab;
        [SerializeField] private Transform _recordsPlace;

        [SerializeField] private GameObject _scroll;
        [SerializeField] private GameObject _noRecordsText;

        [Header("Buttons")]
        [SerializeField] private GameObject _pagesBlock;
        [SerializeField] private UISimpleButton _nextPageButton;
        [SerializeField] private UISimpleButton _lastPageButton;
        [SerializeField] private Text _pagesNumber;

        private readonly List<DiaryThemeView> _themes = new List<DiaryThemeView>();
        private readonly List<DiaryRecordView> _records = new List<DiaryRecordView>();
        /// <summary>
        /// Start offset of each page from the top of the record list, in the same units as record
        /// heights. After GenerationPages, entry 0 is 0.
        /// </summary>
        private readonly List<int> _pagesStart = new List<int>();

        [Inject] private LocalizationManager _localization;

        public void CreateThemes(List<string> themeNames, Action<int> onClick)
        {
            DestroyOld();

            for (var i = 0; i < themeNames.Count; i++)
            {
                var theme = Instantiate(_themePrefab, _themePlace);
                var id = themeNames[i];
                // A copy made per iteration, so each click handler reports its own index; the loop
                // variable i is a single variable shared by all closures.
                var number = i;
                theme.SetThemeData(id, () => onClick.Invoke(number));

                _themes.Add(theme);
            }
        }

        public void SetThemeWithNewRecords(int index, bool hasNew)
        {
            var theme = _themes[index];

            // Finished themes keep their finished look, and the new-records mark is not applied to
            // them.
            if (theme.IsFinished)
                return;

            theme.SetThemeHasNewRecords(hasNew);
        }

        private void DestroyOld()
        {
            for (var index = 0; index < _themes.Count; index++)
            {
                var theme = _themes[index];
                Destroy(theme.gameObject);
            }

            _themes.Clear();
        }

        public void SetThemeFinished(int index)
        {
            var theme = _themes[index];
            theme.Finish();
        }

        public void Select(int index)
        {
            for (var i = 0; i < _themes.Count; i++)
            {
                // Exactly one theme is selected, or none when the index is out of range.
                _themes[i].Select(i == index);
            }
        }

        public void CreateRecords(List<DiaryValue> diaryValues)
        {
            // The records of the theme shown before go, so they don't pile up.
            foreach (var old in _records)
                Destroy(old.gameObject);
            _records.Clear();

            for (var i = 0; i < diaryValues.Count; i++)
            {
                var record = Instantiate(_recordPrefab, _recordsPlace);
                var data = diaryValues[i];
                record.SetDiaryData(data);

                _records.Add(record);
            }
        }

        public int GenerationPages()
        {
            _pagesStart.Clear();
            _pagesStart.Add(0);

            // The page height is the visible height of the scroll area.
            var pageHeight = _scroll.gameObject.GetComponent<RectTransform>().rect.height;
            var index = 0;

            var all = 0;
            var pageStart = 0;

            foreach (var record in _records)
            {
                var height = Mathf.RoundToInt(record.GetComponent<RectTransform>().rect.height);

                // A record that does not fit starts a new page at itself. The all > 0 test gives a
                // record taller than a page a page of its own instead of leaving an empty page.
                // Example: height 500 with records 300, 150, 100, 400 gives starts [0, 450] and 2
                // pages, since 450 + 100 exceeds 500 but 100 + 400 still fits.
                if (all > 0 && all + height > pageHeight)
                {
                    index++;
                    _pagesStart.Add(pageStart);

                    all = height;
                    // pageStart is the running total of heights, which becomes the start offset of
                    // the next new page.
                    pageStart += all;
                    continue;
                }

                all += height;
                pageStart += height;
            }

            // The page count is the last page index plus one, so with no records it is still 1.
            return index + 1;
        }

        public void ListenPageButtons(Action<int> onChangePage)
        {
            // Old handlers are cleared first, because Attach calls this each time the panel opens.
            _nextPageButton.Clear();
            _lastPageButton.Clear();

            _nextPageButton.OnClick(() => onChangePage(1));
            _lastPageButton.OnClick(() => onChangePage(-1));
        }

        public void DestroyOldRecords()
        {
            // Nothing is destroyed here; ResetText is called on each record view.
            foreach (var record in _records)
                record.ResetText();
        }

        public void ShowPage(int currentPage, int maxPage)
        {
            // The shown page number is 1-based.
            _pagesNumber.text = _localization.Get(StaticLocalizationKey.PageNumber, currentPage + 1);
            
            _pagesBlock.SetActive(true);
            _nextPageButton.gameObject.SetActive(true);
            _lastPageButton.gameObject.SetActive(true);

            // With a single page both buttons are hidden, since page 0 is also maxPage - 1.
            if (currentPage == 0)
                _lastPageButton.gameObject.SetActive(false);

            if (currentPage == maxPage - 1)
                _nextPageButton.gameObject.SetActive(false);

            if (maxPage <= 0)
                _noRecordsText.SetActive(true);

            var start = _pagesStart[currentPage];
            // The last page has no next start, so its end is a fixed large bound. Other pages end
            // one unit before the next start.
            var end = currentPage == _pagesStart.Count - 1 ? 899999 : _pagesStart[currentPage + 1] - 1;
            // Moving the container by the page's start offset brings that page to the top of the
            // scroll area.
            _scroll.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, start);

            foreach (var record in _records)
            {
                var yPos = -record.GetComponent<RectTransform>().anchoredPosition.y;
                var yPos2 = yPos - record.GetComponent<RectTransform>().rect.height;

                // GetRecordsForPage uses the same test, so the records it returns are the ones
                // made visible here.
                var isInside = yPos >= start && yPos2 <= end;

                record.Visible(isInside);
            }
        }

        public List<string> GetRecordsForPage(int page)
        {
            var start = _pagesStart[page];
            var end = page == _pagesStart.Count - 1 ? 899999 : _pagesStart[page + 1] - 1;

            var rectTransforms = 
                _records
                    .Select(x => x.GetComponent<RectTransform>())
                    .Select(transform => new 
                    { 
                        transform = transform, 
                        yPos = -transform.anchoredPosition.y,
                        yPos2 = -transform.anchoredPosition.y - transform.rect.height
                    }).ToList();

            var checkOnPage = rectTransforms.Where(values =>
                values.yPos >= start && values.yPos2 <= end);

            // Uids come back in record order, which is the sorted order the record views were
            // created in.
            return checkOnPage.Select(values => values.transform.GetComponent<DiaryRecordView>().Uid).ToList();
        }

        public void SetRead(string uid)
        {
            var record = _records.Find(x => x.Uid == uid);
            record.SetRead();
        }

        public int GetPageForRecord(DiarySaveValue value)
        {
            var record = _records.Find(x => x.Uid == value.Uid);
            // Example: with starts [0, 450], a record at y -500 falls on page 1. A record that
            // matches no page gives 0.
            var posY = Mathf.Abs(record.GetComponent<RectTransform>().anchoredPosition.y);

            for (var index = 0; index < _pagesStart.Count; index++)
            {
                var pageStart = _pagesStart[index];
                var pageEnd = index == _pagesStart.Count - 1 ? 899999 : _pagesStart[index + 1] - 1;

                var inside = posY >= pageStart && posY <= pageEnd;

                if (inside == false)
                    continue;

                return index;
            }

            return 0;
        }
    }
}
