namespace DefaultNamespace
{
    /// <summary>
    /// Switches between the advertising variants under test.
    /// </summary>
    public partial class TestAdvSwitch
    {
    }
}
