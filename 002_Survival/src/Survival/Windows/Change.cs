namespace Survival.Windows
{
    /// <summary>
    /// The places a rewarded video is shown from, as the ads and their analytics name them.
    /// </summary>
    public static class Change
    {
        public const string UIView_SuperBoxWindowReward = "UIView.SuperBoxWindow.Reward";
    }
}
