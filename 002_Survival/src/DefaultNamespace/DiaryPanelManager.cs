/*
 * Drives the diary panel: it lists the themes that have saved records, shows one theme's records
 * split into pages, and marks what the reader sees as read. Attach builds the theme buttons, opens
 * a theme with new records (or else the first theme) and wires the page buttons. Opening a theme
 * rebuilds its record views and has the view lay out pages. It then picks a page, marks that page
 * read in DiarySaver and shows it. The _themes list fixes the index each theme has in the view,
 * and _lastOpenPages keeps the page last shown for each theme.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Interfaces;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Acme.Localization.Enums;
using UnityEngine;

namespace DefaultNamespace
{
    public class DiaryPanelManager : IQuest, IPanel
    {
        private readonly DiaryPanelView _view;
        private readonly DiarySaver _diarySaver;
        private readonly DiaryData _data;
        private readonly ThemesWithNewRecords _themesWithNewRecords;

        private List<string> _themes;
        private readonly Dictionary<string, int> _lastOpenPages;

        private string _currentTheme;
        private int _currentPage;
        private int _quantityPages;

        public string Uid => null;

        public void Attach(Transform parent)
        {
            CreateThemes();

            _view.Show();

            // Maps each theme with new records to its index and drops those not in _themes, where
            // IndexOf gives -1. It then appends 0 as a fallback. Example: themes [A, B] and new
            // [C, B] give -1 and 1, leaving [1, 0], so theme B opens.
            var firstIndexWithNewRecord = _themesWithNewRecords.Data.Select(theme => _themes.IndexOf(theme)).Where(index => index >= 0).Append(0).First();

            OnThemeClick(firstIndexWithNewRecord);
            _view.ListenPageButtons(OnChangePage);
        }

        private void CreateThemes()
        {
            // The HashSet drops duplicate themes, since many saved records share one theme.
            var uids = _diarySaver.SaveValues.Select(x => x.Theme).ToHashSet();
            _themes = uids.ToList();

            var onCreate = new List<int>();

            for (var index = 0; index < _themes.Count; index++)
            {
                // Indices are collected first because the view's theme objects exist only after
                // CreateThemes below.
                if (_themesWithNewRecords.HasRecordWithNewCategory(_themes[index]))
                    onCreate.Add(index);
            }

            _view.CreateThemes(_themes, OnThemeClick);

            foreach (var index in onCreate)
                _view.SetThemeWithNewRecords(index, true);

            // Runs after the view has created its themes, because it marks them by index.
            SetZacherkaskaIfFinished();
        }

        private void SetThemesWithNewRecords()
        {
            var themes = _themesWithNewRecords.Data;
            
            for (var index = 0; index < themes.Count; index++)
                _view.SetThemeWithNewRecords(index, true);
        }

        /// <summary>
        /// A theme whose records are all taken and read is struck through.
        /// </summary>
        private void SetZacherkaskaIfFinished()
        {
            for (var index = 0; index < _themes.Count; index++)
            {
                var theme = _themes[index];
                // A theme with no data records also counts as finished, since All is true on an
                // empty sequence.
                if (_data.Records.Where(x => x.Theme == theme).All(x => _diarySaver.Contains(x.Uid) && _diarySaver.IsRead(x.Uid)))
                    _view.SetThemeFinished(index);
            }
        }

        public void OnThemeClick(string theme)
        {
            var index = _themes.IndexOf(theme);
            OnThemeClick(index);
        }

        private void OnThemeClick(int index)
        {
            _view.Select(index);
            CreateRecords(index);

            var theme = _themes[index];
            VerifyAndSetFinishedTheme(theme);
        }

        private void VerifyAndSetFinishedTheme(string theme)
        {
            // The theme is marked finished when DiarySaver.IsLastIndex returns true.
            var finished = _diarySaver.IsLastIndex() == false;

            if (finished == false) 
                _view.SetThemeFinished(_themes.IndexOf(theme));
        }

        private void CreateRecords(int indexTheme)
        {
            var theme = _themes[indexTheme];

            // Opening a theme clears its new-records state both in the store and on its button.
            _themesWithNewRecords.OpenCategory(theme);
            _view.SetThemeWithNewRecords(indexTheme, false);

            var records = 
                _data.Records
                    .Where(x => x.Theme == theme)
                    .Where(x => _diarySaver.Contains(record => record.Uid == x.Uid)).ToList();

            // Each shown record takes its text and ids from data and its IsNew flag from the
            // matching saved value.
            var diaryValues = records.Select(value => new
                {
                    value = value,
                    diaryValues = _diarySaver.SaveValues.Find(x => x.Uid == value.Uid)
                }).Select(values => new DiaryValue
                {
                    Diary = values.value.Diary,
                    Theme = values.value.Theme,
                    Date = values.value.Date,
                    IsNew = values.diaryValues.IsNew,
                    Uid = values.value.Uid,
                    Id = values.value.Id
                })
                .ToList();

            // Ordinal order compares character codes, so Id "10" sorts before "9".
            diaryValues.Sort((a, b) => string.Compare(a.Id, b.Id, System.StringComparison.Ordinal));
            
            _view.CreateRecords(diaryValues);

            // Pages are laid out only after the record views exist, because paging uses their
            // heights.
            _quantityPages = _view.GenerationPages();
            _currentTheme = theme;
            var page = DetermineOpenPage();
            _currentPage = page;
            
            // Every record on the opening page is marked read in the store before the page is
            // shown. Pages reached with the page buttons go through ShowPage only.
            MarkReadRecordsForPage(page);

            ShowPage();
        }

        private void ShowPage()
        {
            _view.ShowPage(_currentPage, _quantityPages);
            _view.DestroyOldRecords();

            var records = _view.GetRecordsForPage(_currentPage);

            // Only the first unread record on the page is marked read; the loop stops after one.
            for (var index = 0; index < records.Count; index++)
            {
                var uid = records[index];

                var read = _diarySaver.IsRead(uid);
                
                if (read)
                    continue;
                
                _view.SetRead(uid);
                break;
            }

            SaveLastOpenPage();
        }

        private void SaveLastOpenPage()
        {
            // Entries are only written here and never removed in this class, so a theme reopens at
            // the same page for the life of this manager.
            if (_lastOpenPages.ContainsKey(_currentTheme))
                _lastOpenPages[_currentTheme] = _currentPage;
            else
                _lastOpenPages.Add(_currentTheme, _currentPage);
        }

        private void MarkReadRecordsForPage(int page)
        {
            var records = _view.GetRecordsForPage(page);

            for (var index = 0; index < records.Count; index++)
            {
                var uid = records[index];
                var data = _diarySaver.SaveValues.Find(x => x.Uid == uid);
                _diarySaver.SetRead(data);
            }
        }

        private int DetermineOpenPage()
        {
            if (_lastOpenPages.ContainsKey(_currentTheme))
                return _lastOpenPages[_currentTheme];

            // With no remembered page the last page opens, e.g. index 2 when there are 3 pages.
            return _quantityPages - 1;
        }

        private DiarySaveValue GetFirstUnRead()
        {
            var many = _diarySaver.SaveValues.FindAll(x => x.Theme == _currentTheme);

            for (var i = 0; i < many.Count; i++)
            {
                if (many[i].IsRead == false)
                    return many[i];
            }

            return null;
        }

        private void OnChangePage(int change) // -1 or 1
        {
            // _currentPage is not clamped here. The view hides the previous button on the first
            // page and the next button on the last page.
            _currentPage += change;
            ShowPage();
        }

        public void Detach()
        {
            _view.Hide();
        }

        public void Listen()
        {
            
        }

        public void Unlisten()
        {
            
        }
    }
}
