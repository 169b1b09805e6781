namespace Markers.WinkSystem.View
{
    /// <summary>
    /// A station marker that knows the furnace it stands over (a tap moves the player to it).
    /// </summary>
    public abstract class MoveToInteractiveNodeMarker : AbstaractStationMarker
    {
        protected InteractiveFurnaceComponent _furnace;

        public void Construct(InteractiveFurnaceComponent furnace)
        {
            _furnace = furnace;
        }
    }
}
