namespace Survival.Models
{
    /// <summary>
    /// What the HUD window hands its view and the view's parts: the HUD's own model, and the core one with the
    /// player's and the rewards' models.
    /// </summary>
    public class HudWindowModel
    {
        public object Hud;
        public CoreModel Core = new CoreModel();

        public class CoreModel
        {
            public object PlayerModel;
            public object RewardListModel;
        }
    }
}
