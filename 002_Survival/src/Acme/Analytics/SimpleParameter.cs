namespace Acme.Analytics
{
    /// <summary>
    /// A parameter of an event: its name and its value.
    /// </summary>
    public class SimpleParameter : Parameter
    {
        public SimpleParameter(string name, object value) : base(name, value)
        {
        }
    }
}
