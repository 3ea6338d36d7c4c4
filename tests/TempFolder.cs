/*
 * Gives each test its own empty folder under the system temp path, with helpers to write input
 * files and read output files by name.
 */
using System;
using System.IO;

namespace FlexQTLDataPrepper.Tests
{
    /// <summary>
    /// A temporary folder for one test's input and output files, deleted afterwards.
    /// </summary>
    public sealed class TempFolder : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" format (32 hex digits without hyphens) makes the folder name unique
        /// for each instance.
        /// </summary>
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public string Write(string name, params string[] lines)
        {
            var file = System.IO.Path.Combine(Path, name);
            // Returns the full path, so it can be assigned directly as an input file.
            File.WriteAllLines(file, lines);
            return file;
        }

        public string[] Read(string name)
        {
            return File.ReadAllLines(System.IO.Path.Combine(Path, name));
        }

        public void Dispose()
        {
            // The recursive delete also removes any output files a test produced.
            Directory.Delete(Path, true);
        }
    }
}
