using System.IO;

namespace DlDesigner.Tests
{
    /// <summary>
    /// Helpers shared by the tests.
    /// </summary>
    internal static class TestUtil
    {
        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }
    }
}
