/*
 * Turns story progress into diary entries and decides when the diary window should open. A journal
 * statistic sets a record uid in _activeDiaryRecord, and every later step reads that one field:
 * UseDiaryRecord, both window checks, ShowNewRecord and OpenDiaryWindow. So the field must be set
 * before UseDiaryRecord runs. New records are added to DiarySaver, while window openings and
 * highlight sounds are queued on WindowsOpenSequencer rather than run at once. Initialize and
 * Dispose subscribe and unsubscribe the two signal handlers and must be paired.
 */
using System;
using Acme.Localization.Controllers;
using Acme.Localization.Enums;
using LoadLevelManager.Signals;
using Statistics.Signals;
using Survival.Controllers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class DiaryManager : IInitializable, IDisposable
    {
        private readonly DiarySaver _diarySaver;
        private readonly StatisticsHappened _statisticsHappened;
        private readonly DiaryData _diaryData;
        private readonly SelectionManager _selectionManager;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly UnloadLevel _unloadLevel;
        private readonly DiaryLastTaken _diaryLastTaken;
        private readonly WindowsOpenSequencer _windowsOpenSequencer;

        /// <summary>
        /// Uid of the record being processed. Queued lambdas read this field when the sequencer
        /// runs them, not when they are pushed. A later record, or an unload that sets it to null,
        /// therefore changes which record they open.
        /// </summary>
        private string _activeDiaryRecord;

        private void OnUnloadLevel()
        {
            // Cleared so that a record picked on one level does not carry into the next.
            _activeDiaryRecord = null;
        }

        /// <summary>
        /// Only the journal-received statistic matters; values 0 to 10 map to the R1–R6 then Z1–Z5
        /// records (any other value leaves the active record unchanged), whose record is then taken.
        /// </summary>
        private void OnStatistics(string key, int val)
        {
            if (key != StatisticsNames.TheJournalDiaryReceived)
                return;

            switch (val)
            {
                case 0:
                    _activeDiaryRecord = DiaryRecords.JournalR1;
                    break;
                case 1:
                    _activeDiaryRecord = DiaryRecords.JournalR2;
                    break;
                case 2:
                    _activeDiaryRecord = DiaryRecords.JournalR3;
                    break;
                case 3:
                    _activeDiaryRecord = DiaryRecords.JournalR4;
                    break;
                case 4:
                    _activeDiaryRecord = DiaryRecords.JournalR5;
                    break;
                case 5:
                    _activeDiaryRecord = DiaryRecords.JournalR6;
                    break;
                case 6:
                    _activeDiaryRecord = DiaryRecords.JournalZ1;
                    break;
                case 7:
                    _activeDiaryRecord = DiaryRecords.JournalZ2;
                    break;
                case 8:
                    _activeDiaryRecord = DiaryRecords.JournalZ3;
                    break;
                case 9:
                    _activeDiaryRecord = DiaryRecords.JournalZ4;
                    break;
                case 10:
                    _activeDiaryRecord = DiaryRecords.JournalZ5;
                    break;
            }

            // The journal received is taken at once.
            ActivateAndUseDiaryRecord();
        }

        public void ActivateAndUseDiaryRecord()
        {
            // Looks up the data record by the active uid and passes its Diary value to the string
            // overload, which makes that value the new active one.
            var record = _diaryData.Records.Find(x => x.Uid == _activeDiaryRecord);

            ActivateAndUseDiaryRecord(record.Diary);
        }

        public void ActivateAndUseDiaryRecord(string record)
        {
            _activeDiaryRecord = record;
            UseDiaryRecord();
        }

        public void UseDiaryRecord()
        {
            var record = _diaryData.Records.Find(x => x.Uid == _activeDiaryRecord);

            // A record that is already saved is not added again and gets no new-record highlight,
            // but it still goes through the window checks below.
            if (_diarySaver.Contains(_activeDiaryRecord) == false)
            {
                _diarySaver.Add(record);
                ShowNewRecord();
            }

            // Only one window request is made per call: the second check runs only when the
            // first-in-theme push did not happen.
            if (OpenDiaryWindowIfFirstRecordInTheme() == false)
                OpenDiaryWindowIfNeed();
        }

        private bool OpenDiaryWindowIfFirstRecordInTheme()
        {
            var record = _diaryData.Records.Find(x => x.Uid == _activeDiaryRecord);
            // True when no saved record shares this record's theme. The window is pushed only
            // then, and the result of Push becomes the return value.
            var records = !_diarySaver.Contains(x => x.Theme == record.Theme);
            return records && _windowsOpenSequencer.Push(() => OpenDiaryWindow(_activeDiaryRecord));
        }

        private bool OpenDiaryWindowIfNeed()
        {
            // Nothing opens when the last read index is already beyond the saved index closest to
            // this record.
            if (_diarySaver.GetLastReadIndex() > _diarySaver.ClosestIndexForRecord(_activeDiaryRecord))
                return false;

            var isPush = _windowsOpenSequencer.Push(() => OpenDiaryWindow(_activeDiaryRecord));

            // When Push returns false the window is not queued, so TakeActiveIndex is called here
            // instead and the method reports false.
            if (isPush == false)
                _diaryLastTaken.TakeActiveIndex();

            return isPush;
        }

        private void ShowNewRecord()
        {
            var index = _diarySaver.IndexForRecord(_activeDiaryRecord);
            // The record's position among saved records becomes the current last-taken index.
            // Example: a saver index of 1 and a data index of 2 differ, so the highlight sound is
            // queued.
            _diaryLastTaken.SetCurrentIndex(index);

            if (index != _diaryData.IndexForRecord(_activeDiaryRecord))
            {
                _windowsOpenSequencer.Push(() =>
                {
                    var sound = Sound.Play(SoundsList.BookHighlight);
                    sound.SetLoop(false);
                    _diaryLastTaken.TakeActiveIndex();
                });
            }
        }

        private void OpenDiaryWindow(string recordUid)
        {
            var themeLocale = LocalizationManager.Instance.GetParameter(StaticLocalizationKey.DiaryTheme);
            var record = _diaryData.Records.Find(x => x.Uid == recordUid);

            if (record == null)
                return;

            // The window opens at the saved index closest to the record, shows the record's hint
            // and uses the localized theme title.
            var diaryWindowSettings = new BookWindowSettings(
                themeLocale,
                _diarySaver.ClosestIndexForRecord(recordUid),
                record.Hint);

            diaryWindowSettings.AddOpenAnimation(() =>
            {
                var sound = Sound.Play(SoundsList.BookHighlight);
                sound.SetLoop(false);
            });

            var signal = new OpenBookWindows(diaryWindowSettings);

            var windowOpen = SignalBus.Instance.TryFire(signal);

            // When the window signal is not delivered, the completion check below is skipped.
            if (windowOpen == false)
                return;
            
            // The completion cutscene fires only when the last-taken index equals the number of
            // data records, e.g. 11 with 11 records.
            if (_diaryLastTaken.ActiveIndex == _diaryData.Records.Count)
                SignalBus.Instance.TryFire(new OpenCutSceneDiaryComplete());
        }

        /// <summary>
        /// Listens to the story statistics and to the level unloading (what the lost constructor subscribed).
        /// </summary>
        public void Initialize()
        {
            _statisticsHappened.Listen(OnStatistics);
            _unloadLevel.Listen(OnUnloadLevel);
        }

        public void Dispose()
        {
            // Removes exactly the two handlers that Initialize added.
            _statisticsHappened.Unlisten(OnStatistics);
            _unloadLevel.Unlisten(OnUnloadLevel);
        }
    }
}
