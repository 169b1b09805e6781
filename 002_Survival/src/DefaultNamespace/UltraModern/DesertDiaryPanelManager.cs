/*
 * Drives a journal tab of diary themes and their records. Attach shows the view and builds one
 * theme button per record group in DiaryData, named after that group's first record. It also flags
 * themes with unseen records and marks one theme finished. Choosing a theme rebuilds its record
 * list by filtering on conditions, read state or resource presence, then splits the list into
 * pages of six. The current page is shown, and any record on it without a save entry is saved as
 * read. _themes, the groups in _data.Data and the view's buttons share one index order, so the
 * index the view sends back selects both the theme name and its record group.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Interfaces;
using Acme.Utils;
using Installers;
using Survival.Interfaces;
using UnityEngine;

namespace DefaultNamespace.UltraModern {
    public class DesertDiaryPanelManager : IQuest, IPanel {
        private readonly DesertDiaryPanelView _view;
        private readonly DiarySaver _diarySaver;
        private readonly DiaryData _data;
        private readonly GameTimer _gameTimer;
        private readonly EndGameTimer _endGameTimer;
        private readonly ThemesWithNewRecords _themesWithNewRecords;
        /// <summary>
        /// Same order as _data.Data and the view's buttons; IndexOf on this list converts a name
        /// back to that shared index.
        /// </summary>
        private List<string> _themes;
        private string _currentTheme;
        private int _idMarkRead;
        private bool _isListen;
        /// <summary>
        /// One-based page number; page n covers records (n-1)*6 to n*6-1.
        /// </summary>
        private int _currentPage;
        private int _quantityPages;
        private List<DiaryValue> _allDiaryRecords;
        public string Uid => null;

        public void Attach(Transform parent) {
            _view.Attach(parent);
            CreateThemes();
        }

        private void CreateThemes() {
            // Each group must hold at least one record, since x[0] supplies the theme name.
            _themes = _data.Data.Select(x => x[0].Theme).ToList();
            _currentPage = 1;
            // The view calls back with the button index, which lands in the private
            // OnThemeClick(int).
            _view.CreateThemes(_themes, OnThemeClick);
            SetThemesWithNewRecords();
            DiarySaveValue savedTheme;
            savedTheme = _diarySaver.Data.Find(x => x.uid == "Втекачі");
            if (savedTheme != null && savedTheme.isFinished) 
                _view.SetThemeFinished(_themes.IndexOf("Втекачі"));
        }

        /// <summary>
        /// A stored theme missing from _themes yields -1, which the view's bounds check ignores.
        /// </summary>
        private void SetThemesWithNewRecords() {
            var themesWithNewRecords = _themesWithNewRecords.Data;
            foreach (var item in themesWithNewRecords) {
                var index = _themes.IndexOf(item);
                _view.SetThemeWithNewRecords(index, true);
            }
        }

        /// <summary>
        /// Marks the theme at index 2 finished only when both notes have save entries flagged read;
        /// a missing entry counts as unread.
        /// </summary>
        private void SetZacherkaskaIfFinished() {
            var finalRec = _diarySaver.Data.FirstOrDefault((DiarySaveValue x) => x.uid == "Записка 2");
            var finalRecIsRead = false;
            if (finalRec != null) finalRecIsRead = finalRec.isRead;
            var zacherkaRec = _diarySaver.Data
                .FirstOrDefault((DiarySaveValue x) => x.uid == "Записка 1");
            var zacherkaRecIsRead = false;
            if (zacherkaRec != null) zacherkaRecIsRead = zacherkaRec.isRead;
            if (finalRecIsRead && zacherkaRecIsRead) _view.SetThemeFinished(2);
        }

        /// <summary>
        /// Resolves the index from the name; unlike the int overload, it keeps _currentTheme and
        /// _currentPage as they are. An unknown name gives -1, so Select clears every highlight and
        /// CreateRecords returns early.
        /// </summary>
        public void OnThemeClick(string theme) {
            int index = _themes.IndexOf(theme);
            _view.Select(index);
            _view.SetThemeWithNewRecords(index, false);
            VerifyAndSetFinishedTheme(theme);
            CreateRecords(index);
            _themesWithNewRecords.SetTheme(theme);
        }

        private void OnThemeClick(int index) {
            _currentTheme = _themes[index];
            // Resetting the page before CreateRecords makes a newly chosen theme always open on
            // its first page.
            _currentPage = 1;
            CreateRecords(index);
            _themesWithNewRecords.SetTheme(_themes[index]);
            _view.SetThemeWithNewRecords(index, false);
            VerifyAndSetFinishedTheme(_currentTheme);
        }

        private void VerifyAndSetFinishedTheme(string theme) {
            if (theme == "Втекачі") {
                DiarySaveValue savedTheme;
                savedTheme = _diarySaver.Data.FirstOrDefault(x => x.uid == "Втекачі");
                if (savedTheme != null) {
                    if (savedTheme.isFinished) { _view.SetThemeFinished(_themes.IndexOf("Втекачі")); }
                }
            }
            else if (theme == "Записка") 
                SetZacherkaskaIfFinished();
        }

        private void CreateRecords(int indexTheme) {
            // An out-of-range index leaves the records currently shown untouched.
            if (indexTheme < 0 || indexTheme >= _themes.Count) return;
            _view.DestroyOldRecords();
            var themeRecords = _data.Data[indexTheme];
            var diaryValues = new List<DiaryValue>();
            foreach (var record in themeRecords) {
                // Conditional records appear only when a fresh evaluator judges their condition
                // true.
                if (record.ByCondition) {
                    var conditionEval = new DiaryConditionEvaluator.DiaryConditionEvaluator();
                    bool result = conditionEval.IsTrue(record.Condition);
                    if (result) diaryValues.Add(record);
                }
                else switch (record.Uid) {
                    // The first note stays listed until both notes have save entries marked read.
                    case "Записка 1":
                    {
                        var finalRec = _diarySaver.Data
                            .FirstOrDefault((DiarySaveValue x) => x.uid == "Записка 2");
                        var finalRecIsRead = false;
                        if (finalRec != null) finalRecIsRead = finalRec.isRead;
                        var zacherkaRec = _diarySaver.Data
                            .FirstOrDefault((DiarySaveValue x) => x.uid == "Записка 1");
                        var zacherkaRecIsRead = false;
                        if (zacherkaRec != null) zacherkaRecIsRead = zacherkaRec.isRead;
                        if (finalRecIsRead && zacherkaRecIsRead) break;
                        diaryValues.Add(record);
                        break;
                    }
                    case "Втекачі":
                    {
                        // Looks up the entry in group 1 rather than using the current record, and
                        // lists it until its save entry is marked read.
                        var f = _data.Data[1].Find(x => x.Uid == "Втекачі");
                        if (f == null) break;
                        DiarySaveValue savedRec;
                        savedRec = _diarySaver.Data.FirstOrDefault(x => x.uid == "Втекачі");
                        var isRead = false;
                        if (savedRec != null) isRead = savedRec.isRead;
                        if (isRead) break;
                        diaryValues.Add(f);
                        break;
                    }
                    default:
                        // Other records appear when they need no resource or their resource is in
                        // hand or in the inventory.
                        if (record.Resource == null) diaryValues.Add(record);
                        else if (record.Resource.InHand) diaryValues.Add(record);
                        else if (record.Resource.InInventory) diaryValues.Add(record);
                        break;
                }
            }

            // If nothing qualifies, the old rows are already destroyed, while _allDiaryRecords and
            // _quantityPages keep the previous theme's values.
            if (diaryValues.Count == 0) return;
            _allDiaryRecords = diaryValues;
            // Example: 13 records give Ceil(13/6.0) = 3 pages, and page 3 starts at index 12 with
            // Min(13 - 12, 6) = 1 record.
            _quantityPages = (int) Mathf.Ceil(_allDiaryRecords.Count / 6.0f);
            // A page number left over from a longer list falls back to the first page.
            if (_currentPage > _quantityPages) _currentPage = 1;
            _view.CreateRecords(_allDiaryRecords.GetRange((_currentPage - 1) * 6, 
                Mathf.Min(_allDiaryRecords.Count - (_currentPage - 1) * 6, 6)));
            MarkReadRecordsForPage();
        }

        private void MarkReadRecordsForPage() {
            var records = _diarySaver.Data;
            var listToSave = new List<DiarySaveValue>();
            // Covers only the current page and stops at the end of the list. Records that already
            // have a save entry are left as they are, even if isRead is false.
            for (int i = (_currentPage - 1) * 6; i < _currentPage * 6; i++) {
                if (i >= _allDiaryRecords.Count) break;
                var diaryValue = _allDiaryRecords[i];
                var readRecord =
                    records.FirstOrDefault((DiarySaveValue x) => x.uid == diaryValue.Uid);
                if (readRecord == null) {
                    listToSave.Add(new DiarySaveValue
                        {uid = diaryValue.Uid, isRead = true, isFinished = false});
                    _view.SetRead(diaryValue.Uid);
                }
            }

            // New read entries are saved in one batch after the loop.
            _diarySaver.AppendNewRecords(listToSave);
        }

        private void OnEndTimer(int id) {
            // Acts only for the timer id in _idMarkRead, and only while listening and while the
            // panel is visible.
            if (id != _idMarkRead) return;
            if (!_isListen || !_view.IsShowing) return;
            MarkReadRecordsForPage();
        }

        public void Detach() { 
            _view.Detach();
        }
        public void Listen() {}
        public void Unlisten() {}
        public bool IsShowTabInJournal() => true;
    }
}
