using System.IO;
using Xunit;

// The program keeps its files in the working folder and its settings in static members.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoGateway.Tests
{
    static class WorkingFolder
    {
        /// <summary>Makes a new empty folder the working folder.</summary>
        public static string Enter()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            Directory.SetCurrentDirectory(path);
            return path;
        }
    }
}
