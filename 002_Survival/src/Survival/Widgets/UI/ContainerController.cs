namespace Survival.Widgets.UI
{
    /// <summary>
    /// The drop zone each container id drops into (registered; nothing looks one up).
    /// </summary>
    public static class ContainerController
    {
        public static void Register(int container, ItemDropZone zone) { }
    }
}
