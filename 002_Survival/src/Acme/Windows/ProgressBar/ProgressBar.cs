namespace Acme.Windows.ProgressBar
{
    /// <summary>
    /// The bar of a take in progress (holding to pick something up).
    /// </summary>
    public class ProgressBar
    {
        public static ProgressBar Instance { get; } = new ProgressBar();

        public bool IsTaking { get; private set; }

        public void CancelTake() => IsTaking = false;
    }
}
