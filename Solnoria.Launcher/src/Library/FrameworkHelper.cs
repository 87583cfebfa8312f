namespace Solnoria.Launcher.Library
{
    public static class FrameworkHelper
    {
        /// <summary>
        /// The newest engine framework version this editor works with; the installer asks the
        /// tools server for it.
        /// </summary>
        public const string SupportNewestVersion = "3.6";
    }
}
