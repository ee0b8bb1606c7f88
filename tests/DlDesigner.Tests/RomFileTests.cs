/*
 * Checks the download files built from the project's Htmls folder. After initializeRomFile,
 * createRomFile and saveRomFile run in that order, RomFiles holds a .dir index of 64-byte entries
 * and a .dat of file contents, each behind a 16-byte header that checkHeader verifies. Failing
 * builds throw IOException and can be retried on the same project.
 */
using DlDesigner.Control;
using DlDesigner.Model;
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DlDesigner.Tests
{
    /// <summary>
    /// The download file: ProjectControl packs the project's Htmls folder into
    /// RomFiles/user_romfile.dir and .dat.
    /// </summary>
    public class RomFileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh temporary folder,
        /// which Dispose deletes with all its contents.
        /// </summary>
        private readonly string projectPath = TestUtil.NewFolder();

        public void Dispose()
        {
            Directory.Delete(projectPath, true);
        }

        private ProjectControl newProject()
        {
            return new ProjectControl(new ProjectProperty2 { ProjectId = "P1", ProjectPath = projectPath });
        }

        /// <summary>
        /// Bytes 0 to 3 hold ZZZZ, bytes 4 to 7 the payload length, and bytes 8 to 11 the wrapping
        /// uint sum of the payload's 32-bit words; the payload is padded to a multiple of 4.
        /// </summary>
        private static void checkHeader(byte[] file, int length)
        {
            Assert.Equal("ZZZZ", Encoding.ASCII.GetString(file, 0, 4));
            Assert.Equal(file.Length - 16, BitConverter.ToInt32(file, 4));
            // For the .dat, 23 content bytes give (23 + 3) / 4 * 4 = 24 bytes of payload.
            Assert.Equal((length + 3) / 4 * 4, file.Length - 16);
            uint sum = 0;
            for (int i = 16; i < file.Length; i += 4)
            {
                sum += BitConverter.ToUInt32(file, i);
            }
            Assert.Equal(sum, BitConverter.ToUInt32(file, 8));
        }

        [Fact]
        public void CreateRomFilePacksEveryFileOfHtmls()
        {
            string htmls = Directory.CreateDirectory(Path.Combine(projectPath, "Htmls")).FullName;
            File.WriteAllText(Path.Combine(htmls, "Page_1.html"), "<html>hello</html>");
            File.WriteAllBytes(Path.Combine(htmls, "a.png"), new byte[] { 1, 2, 3, 4, 5 });
            using (ProjectControl project = newProject())
            {
                project.initializeRomFile();
                project.createRomFile();
                project.saveRomFile();
            }
            byte[] dir = File.ReadAllBytes(Path.Combine(projectPath, "RomFiles", "user_romfile.dir"));
            byte[] dat = File.ReadAllBytes(Path.Combine(projectPath, "RomFiles", "user_romfile.dat"));
            // One 64-byte entry for each file, plus a final entry of all zeros.
            checkHeader(dir, 3 * 64);
            // The 18 characters of the page plus the 5 bytes of a.png.
            checkHeader(dat, 18 + 5);
            // The test expects the entries in the order that GetFiles returns the files.
            string[] names = new DirectoryInfo(htmls).GetFiles().Select(f => f.Name).ToArray();
            for (int i = 0; i < 2; i++)
            {
                int entry = 16 + i * 64;
                // The name field is 32 bytes, padded with NUL, and holds the file name behind a
                // slash.
                string name = Encoding.ASCII.GetString(dir, entry, 32).TrimEnd('\0');
                Assert.Equal("/" + names[i], name);
                // Offsets count from the end of the 16-byte .dat header.
                uint offset = BitConverter.ToUInt32(dir, entry + 44);
                uint len = BitConverter.ToUInt32(dir, entry + 48);
                byte[] original = File.ReadAllBytes(Path.Combine(htmls, names[i]));
                Assert.Equal(original, dat.Skip(16 + (int)offset).Take((int)len).ToArray());
            }
            Assert.All(dir.Skip(16 + 2 * 64).Take(64), b => Assert.Equal(0, b));
        }

        [Fact]
        public void CreateRomFileRefusesMissingFolderFullWidthAndLongNames()
        {
            using (ProjectControl project = newProject())
            {
                project.initializeRomFile();
                // Both a missing and an empty Htmls folder make createRomFile throw.
                Assert.Throws<IOException>(() => project.createRomFile());
                string htmls = Directory.CreateDirectory(Path.Combine(projectPath, "Htmls")).FullName;
                Assert.Throws<IOException>(() => project.createRomFile());
                File.WriteAllText(Path.Combine(htmls, "ページ.html"), "x");
                // A full-width file name is refused, and the message names the file.
                IOException fullWidth = Assert.Throws<IOException>(() => project.createRomFile());
                Assert.Contains("ページ.html", fullWidth.Message);
                File.Delete(Path.Combine(htmls, "ページ.html"));
                // A 25-character name, 20 letters plus .html, is refused as too long.
                File.WriteAllText(Path.Combine(htmls, new string('a', 20) + ".html"), "x");
                Assert.Throws<IOException>(() => project.createRomFile());
            }
        }
    }
}
