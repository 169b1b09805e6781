namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// A window an installer can enter at start.
    /// </summary>
    public interface IWindowManager
    {
        string Name { get; }

        void EnterTo();

        void Enter();
    }
}
