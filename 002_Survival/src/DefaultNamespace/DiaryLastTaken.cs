using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// How far the diary has been taken: ActiveIndex counts the records taken in order, so it
    /// equals the record count once the whole diary is taken. SetCurrentIndex points at the
    /// record being shown; TakeActiveIndex takes it.
    /// </summary>
    public class DiaryLastTaken
    {
        private int _currentIndex;

        public int ActiveIndex { get; private set; }

        public void SetCurrentIndex(int index) => _currentIndex = index;

        public void TakeActiveIndex() => ActiveIndex = Mathf.Max(ActiveIndex, _currentIndex + 1);
    }
}
