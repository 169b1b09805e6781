namespace InteractableTutorial
{
    /// <summary>
    /// Where the player stands for the tutorial: the scene of the world (on the overworld targets
    /// are found by their path, elsewhere by their component uid) and the number of the room layer
    /// reached, which names the room the tutorial's analytics record.
    /// </summary>
    public static class World
    {
        public static BaseScene.CurrentScene GetWorldState { get; set; }

        public static int TotalLayerRoomMarker { get; set; }
    }

    public static class BaseScene
    {
        public enum CurrentScene
        {
            Location,
            Overworld
        }
    }
}
