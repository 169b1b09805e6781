using Zenject;

public partial class AdvertiseZenjectInstaller : MonoInstaller
{
}
