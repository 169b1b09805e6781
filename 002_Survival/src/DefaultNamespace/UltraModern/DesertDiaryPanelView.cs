/*
 * Unity panel for the diary. It spawns theme buttons under _themePlace and record rows under
 * _recordsPlace, keeping each in a list. Index-based and uid-based calls from the manager can then
 * update highlights, new-record marks, finished marks and read state. Index setters ignore
 * out-of-range values, so a -1 from IndexOf does nothing.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using System.Collections.Generic;
using Zenject;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.UltraModern {
    public class DesertDiaryPanelView : AbstractPanel {
        [SerializeField]
        private GameObject _workBlock;
        [Header("Themes")]
        [SerializeField]
        private DiaryThemeView _themePrefab;
        [SerializeField]
        private Transform _themePlace;
        [Header("Pages")]
        [SerializeField]
        private UltraModernDiaryRecordView _recordPrefab;
        [SerializeField]
        private Transform _recordsPlace;
        [SerializeField]
        private GameObject _scroll;
        [SerializeField]
        private GameObject _noRecordsText;
        /// <summary>
        /// Button order follows the names passed to CreateThemes, so a list index equals the theme
        /// index.
        /// </summary>
        private readonly List<DiaryThemeView> _themes = new List<DiaryThemeView>();
        private readonly List<UltraModernDiaryRecordView> _records = new List<UltraModernDiaryRecordView>();
        private readonly List<int> _pagesStart = new List<int>();
        [Inject]
        private LocalizationManager _localization;
        /// <summary>
        /// Appends to _themes without clearing it, so a second call adds buttons whose indices
        /// start after the existing ones.
        /// </summary>
        public void CreateThemes(List<string> themeNames, Action<int> onClick) {
            for (int i = 0; i < themeNames.Count; i++) {
                var item = Instantiate(_themePrefab, _themePlace);
                item.transform.localPosition = Vector3.zero;
                item.transform.localRotation = Quaternion.identity;
                var name = _localization.Get(themeNames[i]);
                item.Set(String.Empty, name);
                // Copies i into a fresh local so each click closure gets its own index instead of
                // the shared loop variable's final value.
                int index = i;
                item.AddClick(() => onClick(index));
                _themes.Add(item);
            }
        }

        public void SetThemeWithNewRecords(int index, bool hasNew) {
            if (index < 0 || index >= _themes.Count) return;
            _themes[index].SetThemeHasNewRecords(hasNew);
        }

        /// <summary>
        /// Destroys every child under _recordsPlace, tracked or not, without clearing _records.
        /// </summary>
        private void DestroyOld() {
            foreach (Transform ch in _recordsPlace) {
                Destroy(ch.gameObject);
            }
        }

        public void SetThemeFinished(int index) {
            if (index < 0 || index >= _themes.Count) return;
            _themes[index].SetReadThemeText(true);
        }

        /// <summary>
        /// Highlights exactly the button at index; any out-of-range index clears every highlight.
        /// </summary>
        public void Select(int index) {
            for (var i = 0; i < _themes.Count; i++)
                _themes[i].Select(i == index);
        }
        /// <summary>
        /// An empty list switches to the no-records text. Otherwise rows are appended without
        /// clearing, so callers must call DestroyOldRecords first. The layout is then rebuilt
        /// immediately so the scroll content has its size this frame.
        /// </summary>
        public void CreateRecords(List<DiaryValue> diaryValues) {
            if (diaryValues.Count == 0) {
                _scroll.SetActive(false);
                _noRecordsText.SetActive(true);
                _recordsPlace.gameObject.SetActive(false);
                return;
            }
            for (int i = 0; i < diaryValues.Count; i++) {
                UltraModernDiaryRecordView item = Instantiate(_recordPrefab, _recordsPlace);
                item.transform.localPosition = Vector3.zero;
                item.transform.localRotation = Quaternion.identity;
                item.Set(diaryValues[i]);
                _records.Add(item);
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(_recordsPlace as RectTransform); 
            _scroll.SetActive(true);
            _noRecordsText.SetActive(false);
            _recordsPlace.gameObject.SetActive(true);
        }

        public void DestroyOldRecords() {
            // Unity destroys objects at the end of the frame, so clearing the list is what stops
            // SetRead from finding the old rows right away.
            foreach (var record in _records) {
                Destroy(record.gameObject);
            }
            _records.Clear();
        }

        public void SetRead(string uid) {
            // Only the first row with this uid is marked; an unknown uid is ignored.
            var recordView = _records.Find((UltraModernDiaryRecordView x) => x.Uid == uid);
            if (recordView == null) return;
            recordView.SetRead(true);
        }

        /// <summary>
        /// False whenever this object or any parent is inactive.
        /// </summary>
        public bool IsShowing => gameObject.activeInHierarchy;
    }
}
