/*
 * Opens streams over resources embedded in the assembly that holds this class, looked up by
 * manifest name.
 */
using System.IO;
using System.Reflection;

namespace Solnoria.Launcher
{
    public static class Resources
    {
        private static Assembly assembly;

        static Resources()
        {
            assembly = typeof(Resources).Assembly;
        }

        public static Stream GetResourceStream(string resourceID)
        {
            // Yields null when no embedded resource has that exact name.
            return assembly.GetManifestResourceStream(resourceID);
        }
    }
}
