namespace DefaultNamespace.Places
{
    /// <summary>
    /// Keeps the list of new places created in the world.
    /// </summary>
    public class NewPlaceCreatedListSaver
    {
    }
}
