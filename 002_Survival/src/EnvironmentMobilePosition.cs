public partial class EnvironmentMobilePosition : EnvironmentMobile.IGetPosition
{
	// Fields
	private Survival.Views.Movement _movement;
}
