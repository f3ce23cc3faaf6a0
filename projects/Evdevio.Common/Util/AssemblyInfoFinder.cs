using System;
using System.IO;
using System.Reflection;

namespace Evdevio.Util
{
    public class AssemblyInfoFinder
    {
        /// <summary>
        /// The version of an assembly beside the running program.
        /// </summary>
        public static Version FindAssemblyVersion(string assemblyName)
        {
            return FindAssemblyVersion(AppDomain.CurrentDomain.BaseDirectory, assemblyName);
        }

        /// <summary>
        /// The version of the assembly file in the folder, or 0.0.0.0 when it is not there.
        /// </summary>
        public static Version FindAssemblyVersion(string directory, string assemblyName)
        {
            string path = Path.Combine(directory, assemblyName);
            if (!File.Exists(path)) return new Version(0, 0, 0, 0);
            return AssemblyName.GetAssemblyName(path).Version;
        }
    }
}
