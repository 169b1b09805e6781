namespace Installers
{
    public partial class MapInstaller
    {
        /// <summary>
        /// Called last by InstallMainScreen. Nothing in the project names a state helper or what this
        /// binds, so it binds nothing.
        /// </summary>
        private void InstallStateHelpers()
        {
        }
    }
}
