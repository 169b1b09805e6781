namespace Acme.Joys
{
    /// <summary>
    /// One degree of freedom of a joystick: holds the value set last.
    /// </summary>
    public class Axis
    {
        public float Value { get; private set; }

        public void Set(float value)
        {
            Value = value;
        }
    }
}
