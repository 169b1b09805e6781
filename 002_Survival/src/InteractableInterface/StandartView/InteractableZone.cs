namespace InteractableInterface.StandartView
{
    /// <summary>
    /// A zone of a panel the player interacts with; its indication settings hold the title its world
    /// UI shows.
    /// </summary>
    public class InteractableZone : UnityEngine.MonoBehaviour
    {
        public Indication IndicationSettings = new Indication();

        [System.Serializable]
        public class Indication
        {
            public WorldUi WorldUiSettings = new WorldUi();
        }

        [System.Serializable]
        public class WorldUi
        {
            public string TitleText;
        }
    }
}
