using DlDesigner.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DlDesigner.Tests
{
    /// <summary>
    /// Runs stubs/dl30_device.py for a test and points the program's connection settings at it.
    /// </summary>
    internal sealed class DeviceStandIn : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so Store and HttpPort are ready when
        /// the command line is built.
        /// </summary>
        public readonly string Store = TestUtil.NewFolder();
        public readonly int HttpPort = FreePort();
        private readonly Process process;

        public DeviceStandIn(string options, bool usb, string password = "password")
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up the parent folders of the test binaries until one of them holds the script.
            while (!File.Exists(Path.Combine(dir, "stubs", "dl30_device.py")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            int port = FreePort();
            // A random name in the temp folder, passed to the script as its pty path and also used
            // as the program's serial port.
            string pty = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The script always gets the password "password"; the password argument changes only
            // what the program is set to send.
            process = Process.Start(new ProcessStartInfo("python3", string.Format(
                "\"{0}\" --port {1} --http-port {2} --pty \"{3}\" --store \"{4}\" --login admin --password password {5}",
                Path.Combine(dir, "stubs", "dl30_device.py"), port, HttpPort, pty, Store, options))
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the script writes its first line, so no test connects before it is
            // listening; the text of that line is ignored.
            process.StandardOutput.ReadLine();
            GlobalConstant.USE_USB_COM = usb;
            GlobalConstant.SELECTED_USB_COM = pty;
            GlobalConstant.NETWORK_LIST = new[] { new CodeName("127.0.0.1", "dev") };
            GlobalConstant.SELECTED_NETWORK = "dev";
            // The port is stored for whichever device type is current at construction time.
            GlobalConstant.SET_SELECTED_NETWORK_PORT(GlobalConstant.DEV_TYPE, port);
            GlobalConstant.SERV_LOGIN_ID = "admin";
            GlobalConstant.SERV_PASSWORD = password;
        }

        /// <summary>
        /// Binding to port 0 lets the system pick an unused port, and stopping the listener
        /// releases it for the script to bind.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            Directory.Delete(Store, true);
        }
    }
}
