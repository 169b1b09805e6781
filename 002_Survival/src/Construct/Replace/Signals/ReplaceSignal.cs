namespace Construct.Replace.Signals
{
    /// <summary>
    /// A step of replace mode as one state (ReplaceSignals.Current, which the replacer reads): steps of
    /// one kind are equal. The typed signals of ReplaceSignals set it; Fire sets it too.
    /// </summary>
    public class ReplaceSignal
    {
        public override bool Equals(object obj) => obj != null && obj.GetType() == GetType();

        public override int GetHashCode() => GetType().GetHashCode();
    }

    /// <summary>
    /// Replace mode is off: the replacer doesn't start.
    /// </summary>
    public class NoReplaceSignal : ReplaceSignal
    {
        public static readonly NoReplaceSignal SIGNAL = new NoReplaceSignal();
    }

    /// <summary>
    /// The screen is elsewhere (back navigation, the tablet, the store, a hint): the replacer waits.
    /// </summary>
    public class NavigationBackSignal : ReplaceSignal
    {
        public static readonly NavigationBackSignal SIGNAL = new NavigationBackSignal();
    }

    public class TabletSignal : ReplaceSignal
    {
        public static readonly TabletSignal SIGNAL = new TabletSignal();
    }

    public class StoreSignal : ReplaceSignal
    {
        public static readonly StoreSignal SIGNAL = new StoreSignal();
    }

    public class HintSignal : ReplaceSignal
    {
        public static readonly HintSignal SIGNAL = new HintSignal();
    }

    public class UISignal : ReplaceSignal
    {
    }

    public class InitReplaceSignal : ReplaceSignal
    {
    }

    public class ResetReplaceSignal : ReplaceSignal
    {
    }

    public class RepositionCompleteSignal : ReplaceSignal
    {
    }

    public class RotateReplaceSignal : ReplaceSignal
    {
    }

    public class RemoveReplaceSignal : ReplaceSignal
    {
    }

    /// <summary>
    /// A placed building (by its instance id) was chosen for replace.
    /// </summary>
    public class BuildReplaceSignal : ReplaceSignal
    {
        public readonly int InstanceId;

        public BuildReplaceSignal(int instanceId) => InstanceId = instanceId;
    }

    /// <summary>
    /// The building the replacer marks (0: none, the step only acted).
    /// </summary>
    public class ReplaceMarker : ReplaceSignal
    {
        public readonly int InstanceId;

        public ReplaceMarker(int instanceId) => InstanceId = instanceId;
    }
}
