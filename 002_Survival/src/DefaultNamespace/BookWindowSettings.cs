using System;

namespace DefaultNamespace
{
    /// <summary>
    /// How the book (the journal) opens: its theme's title, the record to open at, its hint, and what runs
    /// as it opens.
    /// </summary>
    public class BookWindowSettings
    {
        public readonly string Title;
        public readonly int RecordIndex;
        public readonly string Hint;
        public Action OnOpen;

        public BookWindowSettings(string title, int recordIndex, string hint)
        {
            Title = title;
            RecordIndex = recordIndex;
            Hint = hint;
        }

        public void AddOpenAnimation(Action onOpen) => OnOpen += onOpen;
    }

    /// <summary>
    /// Asks the book window to open as the settings say.
    /// </summary>
    public class OpenBookWindows
    {
        public readonly BookWindowSettings Settings;

        public OpenBookWindows(BookWindowSettings settings) => Settings = settings;
    }

    /// <summary>
    /// Asks for the cut scene of the finished diary.
    /// </summary>
    public class OpenCutSceneDiaryComplete
    {
    }
}
