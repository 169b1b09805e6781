namespace Acme.Gui.Controllers
{
    /// <summary>
    /// Window ids the windows controller opens by name: the name of the window's manager.
    /// </summary>
    public static class AcmeWindowsId
    {
        public const string SHOP = "ModernShopManager";
    }
}
