/*
 * Sends a project's download files to a DeviceStandIn, started with options, a USB flag and a
 * password, and compares what arrives in its Store with what saveRomFile wrote. newProject builds
 * the files, then startDevice starts the device, and sendRomFile does the transfer. Refusals come
 * back as ApplicationException with a resource message. The cases cover no options, --old and USB
 * serial, a wrong password on both send and the FormConnection connection test, and a G project
 * sent to a device started as type N.
 */
using DlDesigner.Control;
using DlDesigner.Model;
using DlDesigner.Properties;
using DlDesigner.Views;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DlDesigner.Tests
{
    /// <summary>
    /// Connection test and Send to device against the device stand-in of stubs/,
    /// through ProjectControl.sendRomFile and FormConnection as the main window uses them.
    /// </summary>
    public class TransferTests : IDisposable
    {
        private readonly string projectPath = TestUtil.NewFolder();
        /// <summary>
        /// Stays null until startDevice runs; Dispose stops the device before the project folder is
        /// deleted.
        /// </summary>
        private DeviceStandIn device;

        public void Dispose()
        {
            device?.Dispose();
            Directory.Delete(projectPath, true);
        }

        private void startDevice(string options, bool usb, string password = "password")
        {
            device = new DeviceStandIn(options, usb, password);
        }

        private ProjectControl newProject(PRJ_DEV_TYPE devType)
        {
            // DEV_TYPE is static and stays set for later tests; it is set here alongside the
            // project's own DevType.
            GlobalConstant.DEV_TYPE = devType;
            string htmls = Directory.CreateDirectory(Path.Combine(projectPath, "Htmls")).FullName;
            File.WriteAllText(Path.Combine(htmls, "Page_1.html"), "<html>hello</html>");
            ProjectControl project = new ProjectControl(new ProjectProperty2 { ProjectId = "P1", ProjectPath = projectPath, DevType = devType });
            project.initializeRomFile();
            // big.bin takes another seed until the compressed download file fills whole
            // 1024-byte blocks.
            using (FormConnection connection = new FormConnection())
            {
                int seed = 0;
                do
                {
                    // Taking each byte modulo 16 leaves only the values 0 to 15, so the data
                    // compresses. Each new seed gives different data, and the loop stops once the
                    // compressed size is a multiple of 1024.
                    byte[] big = new byte[1730];
                    new Random(seed++).NextBytes(big);
                    File.WriteAllBytes(Path.Combine(htmls, "big.bin"), big.Select(b => (byte)(b % 16)).ToArray());
                    // createRomFile runs repeatedly after a single initializeRomFile, and only the
                    // last result is saved below.
                    project.createRomFile();
                } while (connection.createZlibBytes(Path.Combine(project.workPath, "RomFiles", "user_romfile.dat")).Length % 1024 != 0);
            }
            project.saveRomFile();
            return project;
        }

        private void sendAndCompare(string options, bool usb)
        {
            using (ProjectControl project = newProject(PRJ_DEV_TYPE.PRJ_DEV_TYPE_N))
            {
                startDevice(options, usb);
                // The device is started after the files are built and before the send.
                project.sendRomFile();
            }
            foreach (string name in new[] { "user_romfile.dat", "user_romfile.dir" })
            {
                // Both files must arrive byte for byte identical to the saved copies.
                Assert.Equal(File.ReadAllBytes(Path.Combine(projectPath, "RomFiles", name)), File.ReadAllBytes(Path.Combine(device.Store, name)));
            }
        }

        [Fact]
        public void SendOverProtocol2()
        {
            sendAndCompare("", false);
        }

        [Fact]
        public void SendOverProtocol1ToAnOldDevice()
        {
            sendAndCompare("--old", false);
        }

        [Fact]
        public void SendOverUsbSerial()
        {
            sendAndCompare("", true);
        }

        [Theory]
        [InlineData("")]
        [InlineData("--old")]
        public void WrongPasswordIsRefusedOnSendAndAsksForLoginOnConnectionTest(string options)
        {
            using (ProjectControl project = newProject(PRJ_DEV_TYPE.PRJ_DEV_TYPE_N))
            {
                startDevice(options, false, "wrong");
                // When the device expects another password, sendRomFile throws with the password
                // error message.
                ApplicationException ex = Assert.Throws<ApplicationException>(() => project.sendRomFile());
                Assert.Equal(Resources.ExceptionMessage_PasswordError, ex.Message);
            }
            using (FormConnection con = new FormConnection())
            {
                // The connection test opens only FormLogin, and the test answers it with Cancel.
                Assert.Equal(new[] { "FormLogin" }, TestUtil.AnswerDialogs(() => TestUtil.Click(con, "btnConnect_Click"), DialogResult.Cancel));
            }
            // Neither the send nor the connection test leaves the .dat file on the device.
            Assert.False(File.Exists(Path.Combine(device.Store, "user_romfile.dat")));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GProjectIsRefusedByAnNDevice(bool usb)
        {
            using (ProjectControl project = newProject(PRJ_DEV_TYPE.PRJ_DEV_TYPE_G))
            {
                startDevice("--type N", usb);
                // Sending a G project to a device started as type N is refused with the format
                // mismatch message, with usb both false and true.
                ApplicationException ex = Assert.Throws<ApplicationException>(() => project.sendRomFile());
                Assert.Equal(Resources.ExceptionMessage_NoMatchProjectFormat, ex.Message);
            }
        }
    }
}
