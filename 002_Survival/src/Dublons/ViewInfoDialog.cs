using System;

namespace Dublons
{
    /// <summary>
    /// The dialog that asks the player to confirm a spend of dublons: it shows the count, and runs
    /// the yes, no or cancel action the player picks. One dialog serves every spend.
    /// </summary>
    public class ViewInfoDialog
    {
        public static ViewInfoDialog DublonsViewInfoDialog { get; } = new ViewInfoDialog();

        private Action _onYes;
        private Action _onNo;
        private Action _onCancel;

        public bool Visible { get; private set; }

        public int Count { get; private set; }

        public bool Animate { get; private set; }

        public static ViewInfoDialog DublonViewInfoDialog() => DublonsViewInfoDialog;

        public ViewInfoDialog SetCount(int count)
        {
            Count = count;
            return this;
        }

        public ViewInfoDialog SetAnimate(bool animate, bool animateCount)
        {
            Animate = animate && animateCount;
            return this;
        }

        public ViewInfoDialog OnYes(Action onYes)
        {
            _onYes = onYes;
            return this;
        }

        public ViewInfoDialog OnNo(Action onNo)
        {
            _onNo = onNo;
            return this;
        }

        public ViewInfoDialog OnCancel(Action onCancel)
        {
            _onCancel = onCancel;
            return this;
        }

        public void Show() => Visible = true;

        public void Yes() => Close(_onYes);

        public void No() => Close(_onNo);

        public void Cancel() => Close(_onCancel);

        private void Close(Action action)
        {
            Visible = false;
            action?.Invoke();
        }
    }
}
