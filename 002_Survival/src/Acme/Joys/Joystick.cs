namespace Acme.Joys
{
    /// <summary>
    /// The game's joysticks: the hand stick, whose touch takes the look input for itself.
    /// </summary>
    public class Joystick
    {
        public static Joystick Instance { get; } = new Joystick();

        public UIStick Hand { get; set; }

        public bool HandInteraction() => Hand != null && Hand.IsDragging;
    }
}
