/*
 * Opens streams over resources embedded in this class's own assembly, found by manifest resource
 * name.
 */
using System.IO;
using System.Reflection;

namespace DorreNix.DefaultResource
{
    public static class Resources
    {
        static Assembly assembly;

        static Resources()
        {
            assembly = typeof(Resources).Assembly;
        }

        public static Stream GetResourceStream(string resourceID)
        {
            // Gives null when no resource has that name.
            return assembly.GetManifestResourceStream(resourceID);
        }
    }
}
