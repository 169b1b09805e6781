/*
 * States a sequence station cell can take; Disabled is 0.
 */
namespace DefaultNamespace
{
    public enum SequenceStationCellState
    {
        Disabled,
        Empty,
        Waiting,
        Ready,
        Lock,
        Resourced,
        Undefined,
        Filled
    }
}
