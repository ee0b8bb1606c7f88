/*
 * Test helper that starts headless Chromium with a temporary profile and a free debugging port,
 * then drives one page over the DevTools WebSocket. The constructor polls the HTTP "/json"
 * endpoint until a page target appears and then connects to it. Every command goes through send,
 * which numbers requests and waits for the reply with the same id. Evaluate, WaitFor and Click
 * build on send, and Dispose stops the browser and removes the profile folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace DlDesigner.Tests
{
    /// <summary>
    /// Headless Chromium (Debian's package) on one page, driven over the DevTools protocol.
    /// </summary>
    internal sealed class Browser : IDisposable
    {
        private readonly string profile = TestUtil.NewFolder();
        private readonly Process process;
        private readonly ClientWebSocket socket = new ClientWebSocket();
        private readonly JavaScriptSerializer json = new JavaScriptSerializer();
        private int lastId;

        public Browser(string url)
        {
            int port = DeviceStandIn.FreePort();
            process = Process.Start(new ProcessStartInfo("chromium", string.Format(
                "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking " +
                "--disable-component-update --disable-sync --remote-debugging-port={0} --user-data-dir=\"{1}\" {2}", port, profile, url))
            { UseShellExecute = false, RedirectStandardError = true });
            process.ErrorDataReceived += (s, e) => { };
            // Reading stderr asynchronously keeps the pipe drained so the browser cannot stall on
            // a full buffer. The handler simply discards the lines.
            process.BeginErrorReadLine();
            string target = null;
            // Polls every 200 ms. A WebException is ignored while i is below 50, so a debugging
            // endpoint that is still missing after about 10 seconds lets the exception through.
            for (int i = 0; target == null; i++)
            {
                Thread.Sleep(200);
                try
                {
                    foreach (Dictionary<string, object> page in json.Deserialize<List<Dictionary<string, object>>>(new WebClient().DownloadString("http://127.0.0.1:" + port + "/json")))
                    {
                        if ((string)page["type"] == "page")
                        {
                            // If several page targets are listed, the last one wins.
                            target = (string)page["webSocketDebuggerUrl"];
                        }
                    }
                }
                catch (WebException) when (i < 50)
                {
                }
            }
            socket.ConnectAsync(new Uri(target), CancellationToken.None).Wait();
        }

        private Dictionary<string, object> send(string method, object parameters)
        {
            // Ids start at 1 for each Browser and increase by one per command, which lets replies
            // be matched to their requests.
            int id = ++lastId;
            byte[] request = Encoding.UTF8.GetBytes(json.Serialize(new Dictionary<string, object> { { "id", id }, { "method", method }, { "params", parameters } }));
            socket.SendAsync(new ArraySegment<byte>(request), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            // DevTools also sends events and other replies on this socket, so messages are read
            // until one carries this request's id, and the rest are dropped.
            while (true)
            {
                MemoryStream message = new MemoryStream();
                byte[] buffer = new byte[65536];
                WebSocketReceiveResult result;
                // A message can arrive in several frames, so the frames are joined until
                // EndOfMessage before the JSON is parsed.
                do
                {
                    result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                    message.Write(buffer, 0, result.Count);
                } while (!result.EndOfMessage);
                Dictionary<string, object> reply = json.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(message.ToArray()));
                if (reply.ContainsKey("id") && (int)reply["id"] == id)
                {
                    return reply;
                }
            }
        }

        /// <summary>
        /// The value of a script expression in the page.
        /// </summary>
        public object Evaluate(string expression)
        {
            // returnByValue asks for the value as JSON rather than a handle to a remote object, so
            // strings, numbers and booleans come back as .NET values.
            Dictionary<string, object> result = (Dictionary<string, object>)send("Runtime.evaluate", new { expression, returnByValue = true })["result"];
            // A result without "value", such as undefined, gives null.
            return ((Dictionary<string, object>)result["result"]).TryGetValue("value", out object value) ? value : null;
        }

        /// <summary>
        /// Waits up to five seconds for the expression to give the expected value; returns the last value.
        /// </summary>
        public object WaitFor(string expression, object expected)
        {
            object value = null;
            // At most 25 tries 200 ms apart, which is about five seconds. Equals compares the
            // parsed value, so expected must have the same .NET type, for example an int for a
            // number, or it will never match.
            for (int i = 0; i < 25 && !Equals(value = Evaluate(expression), expected); i++)
            {
                Thread.Sleep(200);
            }
            // The last value is returned even when it never matched, so callers have to compare it
            // themselves.
            return value;
        }

        /// <summary>
        /// Presses and releases the mouse at a point of the page, as a user's click.
        /// </summary>
        public void Click(int x, int y)
        {
            // Sends a left-button press and then a release at the same page coordinates, which
            // makes a single click.
            foreach (string type in new[] { "mousePressed", "mouseReleased" })
            {
                send("Input.dispatchMouseEvent", new { type, x, y, button = "left", clickCount = 1 });
            }
        }

        public void Dispose()
        {
            socket.Dispose();
            if (!process.HasExited)
            {
                process.Kill();
                // Waits for the process to exit so the profile files are released before the
                // folder is deleted.
                process.WaitForExit();
            }
            Directory.Delete(profile, true);
        }
    }
}
