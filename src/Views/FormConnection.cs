/*
 * Checks and uses the link to a device over either a USB COM port or the network, chosen by
 * GlobalConstant.USE_USB_COM. The constructor and btnDetail_Click show the current destination
 * through refreshConnection. btnConnect_Click tests the link and closes the form with OK, while
 * sendFile zlib-wraps two files and uploads them. For the network, GetProtocolType first probes
 * with a cipher handshake to choose protocol 1 (NetworkConnectionControl) or protocol 2
 * (NetworkCipherConnectionControl with LogonDL30Ver2_0). Each step opens its own connection object
 * and disposes it before the next, and connectException turns timeouts, socket errors and USB IO
 * errors into ApplicationException with readable text.
 */
using DlDesigner.Control;
using DlDesigner.Control.Connection;
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Properties;
using DlDesigner.Views.Connection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO.Compression;

namespace DlDesigner.Views {
    public partial class FormConnection : Form {
        private const byte B_STX = 0x02;
        private const byte B_ETX = 0x03;
        private const byte B_ENQ = 0x05;
        private const byte B_ACK = 0x06;
        private const byte B_NAK = 0x15;
        private const byte B_ETB = 0x17;

        /// <summary>
        /// Returns the list entry whose Code equals the selected port, or a CodeName that uses the
        /// port string for both fields when the list has no match. The empty-message IOException
        /// thrown below ends up, through connectException(string), as the bare connection-error
        /// text with no detail in parentheses.
        /// </summary>
        private CodeName getUsbCom() {
            string selectedCom = GlobalConstant.SELECTED_USB_COM;
            if (string.IsNullOrEmpty(selectedCom)) {
                throw new IOException(string.Empty); //空文字のIOExceptionを発生させて未選択のエラーとして動作
            }

            foreach (CodeName codename in GlobalConstant.USB_COM_LIST) {
                if (selectedCom == codename.Code) {
                    return codename;
                }
            }
            return new CodeName(selectedCom, selectedCom);
        }

        /// <summary>
        /// Matches the selection against each entry's Name, not its Code. Returns null when nothing
        /// is selected or no entry matches, and each caller decides whether null is an error.
        /// </summary>
        private CodeName getNetwork() {
            string selectedNetwork = GlobalConstant.SELECTED_NETWORK;
            if (!string.IsNullOrEmpty(selectedNetwork)) {
                foreach (CodeName codename in GlobalConstant.NETWORK_LIST) {
                    if (selectedNetwork == codename.Name) {
                        return codename;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the selected network's Code. A literal IP address is used as it is; otherwise a
        /// DNS lookup takes the first IPv4 address. No selected network gives ApplicationException,
        /// while a failed lookup or a host with no IPv4 address gives SocketException.
        /// </summary>
        private IPAddress getAddress() {
            CodeName codename = getNetwork();
            if (codename == null) {
                throw new ApplicationException(Resources.ExceptionMessage_InvalidConnectionDest);
            }

            IPAddress ipAddress = null;
            if (!IPAddress.TryParse(codename.Code, out ipAddress)) {
                try {
                    IPHostEntry ipHost = Dns.GetHostEntry(codename.Code);
                    foreach (IPAddress ipTemp in ipHost.AddressList) {
                        if (ipTemp.AddressFamily == AddressFamily.InterNetwork) {
                            ipAddress = ipTemp;
                            break;
                        }
                    }
                } catch {
                    // Any DNS error is swallowed here, so it surfaces below as the same
                    // SocketException as a host without IPv4.
                    ipAddress = null;
                }
            }

            if (ipAddress == null) {
                throw new SocketException();
            }
            return ipAddress;
        }

        /// <summary>
        /// Fills the read-only type and destination boxes from the stored settings before the form
        /// is shown.
        /// </summary>
        public FormConnection() {
            InitializeComponent();
            refreshConnection();
        }

        /// <summary>
        /// Opens the settings dialog for the current device type and refreshes the display only
        /// when it returns OK. Cancelling leaves the shown destination unchanged.
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e) {
            FormConnectionSetting dlg = new FormConnectionSetting(GlobalConstant.DEV_TYPE);
            if (dlg.ShowDialog() != DialogResult.OK) {
                return;
            }
            refreshConnection();
        }

        /// <summary>
        /// Uses getNetwork rather than getAddress, so no DNS lookup happens here. An unmatched
        /// network or an unselected port shows an empty destination.
        /// </summary>
        private void refreshConnection() {
            if (GlobalConstant.USE_USB_COM) {
                txtType.Text = Resources.FormConnection_Type_Usb;
                // Tests the selection first because getUsbCom throws on an empty one.
                txtDest.Text = string.IsNullOrEmpty(GlobalConstant.SELECTED_USB_COM) ? string.Empty : getUsbCom().Name;
            } else {
                txtType.Text = Resources.FormConnection_Type_Network;

                CodeName codename = getNetwork();
                // Example: a network named Lab whose code is host1 shows as "Lab (host1)".
                txtDest.Text = (codename == null)
                    ? string.Empty : string.Format("{0} ({1})", codename.Name, codename.Code);
            }
        }

        /// <summary>
        /// Result of GetProtocolType. NONE comes from USB mode or a failed socket open, and each
        /// caller reports it as a plain failure.
        /// </summary>
        private enum PROTOCOL_TYPE : short {
            PROTOCOL_TYPE_NONE = 0,
            PROTOCOL_TYPE_1,
            PROTOCOL_TYPE_2,
        }

        /// <summary>
        /// Tests the selected connection and closes the form with OK only when the test passes. Any
        /// ApplicationException, including those converted from timeouts, socket errors and USB IO
        /// errors, goes to Util.ShowError and leaves the dialog open for another try. Cancelling a
        /// login prompt returns quietly, also without closing.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e) {
            try {
                if (GlobalConstant.USE_USB_COM) {
                    try {
                        // For USB, opening the port and calling checkStatus is the whole test; the
                        // connection is disposed right away.
                        using (UsbComConnectionControl connCtrl = new UsbComConnectionControl(getUsbCom().Code)) {
                            connCtrl.checkStatus();
                        }
                    } catch (TimeoutException ex) {
                        throw connectException(ex);
                    } catch (IOException ex) {
                        throw connectException(ex.Message);
                    }
                } else {
                    try {
                        PROTOCOL_TYPE protocol_type;
                        // This cipher connection is used only for the probe and is disposed before
                        // the chosen protocol opens its own connection.
                        using (NetworkCipherConnectionControl connCtrl = new NetworkCipherConnectionControl()) {
                            try {
                                protocol_type = GetProtocolType(connCtrl);
                            } catch {
                                throw;
                            }
                        }
                        if (protocol_type == PROTOCOL_TYPE.PROTOCOL_TYPE_1) {
                            // Protocol 1 uses the same port setting as the probe, and the address
                            // is resolved again here.
                            EndPoint endpoint = new IPEndPoint(getAddress(), GlobalConstant.SELECTED_NETWORK_PORT(GlobalConstant.DEV_TYPE));

                            bool status;
                            // A false status counts as a rejected credential. The user is asked to
                            // log in, and the check is repeated once on a fresh connection; a
                            // second false becomes a password error.
                            using (NetworkConnectionControl connCtrl = new NetworkConnectionControl(endpoint)) {
                                status = connCtrl.checkStatus();
                            }
                            if (!status) {
                                FormLogin dlg = new FormLogin();
                                if (dlg.ShowDialog() != DialogResult.OK) {
                                    return;
                                }

                                using (NetworkConnectionControl connCtrl = new NetworkConnectionControl(endpoint)) {
                                    if (!connCtrl.checkStatus()) {
                                        throw new ApplicationException(Resources.ExceptionMessage_PasswordError);
                                    }
                                }
                            }
                        } else if (protocol_type == PROTOCOL_TYPE.PROTOCOL_TYPE_2) {
                            // LogonDL30Ver2_0 receives err_id by reference, and its value decides
                            // between a login retry and a plain connection error.
                            int err_id = 0;
                            using (NetworkCipherConnectionControl connCtrl = new NetworkCipherConnectionControl()) {
                                if (!LogonDL30Ver2_0(connCtrl, ref err_id)) {
                                    // A password error is handled as a credential rejection:
                                    // the user is asked to log in and one retry is made. Any
                                    // other code is a plain connection error.
                                    if (err_id == (int)NetworkCipherConnectionControl.DL30XferErrEnum.IDS_PASSWORD_ERR) {
                                        FormLogin dlg = new FormLogin();
                                        if (dlg.ShowDialog() != DialogResult.OK) {
                                            return;
                                        } else if (!LogonDL30Ver2_0(connCtrl, ref err_id)) {
                                            if (err_id == (int)NetworkCipherConnectionControl.DL30XferErrEnum.IDS_PASSWORD_ERR) {
                                                throw new ApplicationException(Resources.ExceptionMessage_PasswordError);
                                            } else {
                                                throw new ApplicationException(Resources.ExceptionMessage_ConnectError);
                                            }
                                        }
                                        // LogonDL30Ver2_0 leaves the connection open when it
                                        // succeeds, so each successful path closes it here.
                                        connCtrl.close();
                                    } else {
                                        throw new ApplicationException(Resources.ExceptionMessage_ConnectError);
                                    }
                                } else {
                                    connCtrl.close();
                                }
                            }
                        } else {
                            // Reached for PROTOCOL_TYPE_NONE.
                            throw new ApplicationException(Resources.ExceptionMessage_Failed);
                        }
                        DialogResult = DialogResult.OK;
                        Close();
                    } catch (TimeoutException ex) {
                        throw connectException(ex);
                    } catch (SocketException ex) {
                        throw connectException(ex);
                    }
                }

                DialogResult = DialogResult.OK;
                Close();
            } catch (ApplicationException ex) {
                // The form stays open after the message so the user can change settings and retry.
                Util.ShowError(ex.Message, false);
            }
        }

        /// <summary>
        /// Uploads two files: datFilePath as UDAT_P first, then dirFilePath as UDIR_P. It does its
        /// work only when called off the UI thread of dlgProgress (InvokeRequired true), and every
        /// change to the progress bar goes through Invoke. Failures reach the caller as
        /// ApplicationException, or as the file-read exception from createZlibBytes. On success,
        /// the progress dialog gets DialogResult OK.
        /// </summary>
        public void sendFile(string dirFilePath, string datFilePath, FormProgress dlgProgress) {
            if (dlgProgress.InvokeRequired) {
                // Both files are compressed before any contact with the device, so a missing or
                // unreadable file fails before a connection is opened.
                byte[] dirBytes = createZlibBytes(dirFilePath);
                byte[] datBytes = createZlibBytes(datFilePath);

                dlgProgress.Invoke((MethodInvoker)delegate {
                    // The bar counts compressed bytes across both uploads together.
                    dlgProgress.barProgress.Maximum = datBytes.Length + dirBytes.Length;
                    dlgProgress.barProgress.Value = 0;
                });

                if (GlobalConstant.USE_USB_COM) {
                    try {
                        // Each USB step opens the port anew: a status check, then the data upload,
                        // then the directory upload.
                        string comPort = getUsbCom().Code;
                        using (UsbComConnectionControl connCtrl = new UsbComConnectionControl(comPort)) {
                            connCtrl.checkStatus();
                        }
                        using (UsbComConnectionControl connCtrl = new UsbComConnectionControl(comPort)) {
                            connCtrl.sendData("UDAT_P", datBytes, 20, dlgProgress);
                        }
                        using (UsbComConnectionControl connCtrl = new UsbComConnectionControl(comPort)) {
                            connCtrl.sendData("UDIR_P", dirBytes, 19, dlgProgress);
                        }
                    } catch (TimeoutException ex) {
                        throw connectException(ex);
                    } catch (IOException ex) {
                        throw connectException(ex.Message);
                    }
                } else {
                    try {
                        PROTOCOL_TYPE protocol_type;
                        using (NetworkCipherConnectionControl connCtrl = new NetworkCipherConnectionControl()) {
                            try {
                                protocol_type = GetProtocolType(connCtrl);
                            } catch {
                                throw;
                            }

                        }
                        if (protocol_type == PROTOCOL_TYPE.PROTOCOL_TYPE_1) {
                            EndPoint endpoint = new IPEndPoint(getAddress(), GlobalConstant.SELECTED_NETWORK_PORT(GlobalConstant.DEV_TYPE));

                            using (NetworkConnectionControl connCtrl = new NetworkConnectionControl(endpoint)) {
                                // Unlike btnConnect_Click, a rejected status here raises a
                                // password error at once, with no login prompt.
                                if (!connCtrl.checkStatus()) {
                                    throw new ApplicationException(Resources.ExceptionMessage_PasswordError);
                                }
                            }
                            using (NetworkConnectionControl connCtrl = new NetworkConnectionControl(endpoint)) {
                                dlgProgress.Invoke((MethodInvoker)delegate {
                                    // Half of a payload's size is added before its send and half
                                    // after. Example: a 101-byte payload adds 50 and then 50, so
                                    // with odd lengths the bar can stop a few units short of
                                    // Maximum, but it never passes it.
                                    dlgProgress.barProgress.Value += datBytes.Length / 2;
                                });
                                connCtrl.sendData("UDAT_P", datBytes);
                                dlgProgress.Invoke((MethodInvoker)delegate {
                                    dlgProgress.barProgress.Value += datBytes.Length / 2;
                                });
                            }
                            using (NetworkConnectionControl connCtrl = new NetworkConnectionControl(endpoint)) {
                                dlgProgress.Invoke((MethodInvoker)delegate {
                                    dlgProgress.barProgress.Value += dirBytes.Length / 2;
                                });
                                connCtrl.sendData("UDIR_P", dirBytes);
                                dlgProgress.Invoke((MethodInvoker)delegate {
                                    dlgProgress.barProgress.Value += dirBytes.Length / 2;
                                });
                            }
                        } else if (protocol_type == PROTOCOL_TYPE.PROTOCOL_TYPE_2) {
                            // Any logon failure here is reported as a password error, whatever
                            // err_id holds.
                            using (NetworkCipherConnectionControl connCtrl = new NetworkCipherConnectionControl()) {
                                int err_id = 0;
                                if (!LogonDL30Ver2_0(connCtrl, ref err_id)) {
                                    throw new ApplicationException(Resources.ExceptionMessage_PasswordError);
                                }
                                int error_code = 0;
                                byte[] error_message = new byte[128];
                                dlgProgress.Invoke((MethodInvoker)delegate {
                                    dlgProgress.barProgress.Value += datBytes.Length / 2;
                                });
                                // The same error_message buffer and error_code are reused for both
                                // uploads. On failure, error_code is appended to the message.
                                if (connCtrl.put(Util.getBytes("UDAT_P"), datBytes, (uint)datBytes.Length, ref error_code, error_message, ref err_id)) {
                                    dlgProgress.Invoke((MethodInvoker)delegate {
                                        dlgProgress.barProgress.Value += datBytes.Length / 2;
                                    });
                                    dlgProgress.Invoke((MethodInvoker)delegate {
                                        dlgProgress.barProgress.Value += dirBytes.Length / 2;
                                    });
                                    // UDIR_P is sent only after the UDAT_P put has returned true.
                                    if (connCtrl.put(Util.getBytes("UDIR_P"), dirBytes, (uint)dirBytes.Length, ref error_code, error_message, ref err_id)) {
                                        dlgProgress.Invoke((MethodInvoker)delegate {
                                            dlgProgress.barProgress.Value += dirBytes.Length / 2;
                                        });
                                    } else {
                                        connCtrl.close();
                                        throw new ApplicationException(Resources.ExceptionMessage_FailedCode + error_code);
                                    }
                                } else {
                                    connCtrl.close();
                                    throw new ApplicationException(Resources.ExceptionMessage_FailedCode + error_code);
                                }
                                connCtrl.close();
                            }
                        } else {
                            // Reached for PROTOCOL_TYPE_NONE.
                            throw new ApplicationException(Resources.ExceptionMessage_Failed);
                        }
                    } catch (TimeoutException ex) {
                        throw connectException(ex);
                    } catch (SocketException ex) {
                        throw connectException(ex);
                    }
                }
                dlgProgress.Invoke((MethodInvoker)delegate {
                    // Setting DialogResult on the progress form closes it when it was shown with
                    // ShowDialog.
                    dlgProgress.DialogResult = DialogResult.OK;
                });
            }
        }

        /// <summary>
        /// Builds a zlib stream from a file: a two-byte header, the raw deflate data, then the
        /// Adler-32 of the uncompressed bytes in big-endian order. The result is therefore 6 bytes
        /// longer than the deflate data. The whole file is read into memory, and read errors
        /// propagate to the caller.
        /// </summary>
        public byte[] createZlibBytes(string filePath) {
            byte[] sourcedata = File.ReadAllBytes(filePath);
            byte[] compressed;
            using (MemoryStream ms = new MemoryStream()) {
                using (var deflate = new DeflateStream(ms, CompressionLevel.Optimal)) {
                    // The DeflateStream must be disposed before ToArray so its final block is
                    // flushed into ms. ToArray still works after Close.
                    deflate.Write(sourcedata, 0, sourcedata.Length);
                }
                ms.Close();
                compressed = ms.ToArray();
            }

            using (MemoryStream ms = new MemoryStream()) {
                byte[] header = { 0x78, 0x9C }; //convert ruby "\x78\x9c"
                ms.Write(header, 0, header.Length);
                ms.Write(compressed, 0, compressed.Length);
                // The checksum covers the original bytes, not the compressed ones, as the zlib
                // trailer requires.
                byte[] checksum = new Adler32().ComputeHash(sourcedata);
                ms.Write(checksum, 0, checksum.Length);
                ms.Close();
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Adler-32ハッシュアルゴリズムを計算するためのクラスです。
        /// </summary>
        private class Adler32 : HashAlgorithm {

            //2^16未満の最大の素数
            private const uint BASE = 65521;

            //Adler-32法の片割れで指定"A"のメンバです。
            private uint checksumA;

            //Adler-32法の片割れで指定"B"のメンバです。
            private uint checksumB;

            /// <summary>
            /// Adler32クラスの新しいインスタンスを初期化します。
            /// </summary>
            public Adler32() {
                //Adler32の長さを32bitに設定
                this.HashSizeValue = 32;
                //初期化
                this.Initialize();
            }

            /// <summary>
            /// インスタンスを初期化します。
            /// </summary>
            public override void Initialize() {
                // A starts at 1 and B at 0, so empty input hashes to 00 00 00 01.
                checksumA = 1;
                checksumB = 0;
            }

            /// <summary>
            /// ハッシュアルゴリズムを計算します。
            /// </summary>
            /// <param name="array">計算対象のbyte配列です。</param>
            /// <param name="ibStart">配列の読込開始位置です。</param>
            /// <param name="cbSize">読込サイズです。</param>
            protected override void HashCore(byte[] array, int ibStart, int cbSize) {
                // Reduces modulo BASE after every byte, which keeps A and B below 65521, so the
                // sums never overflow a uint. Example: the single byte 0x61 (97) gives A = 1 + 97
                // = 98 and B = 0 + 98 = 98.
                while (--cbSize >= 0) {
                    this.checksumA = (this.checksumA + array[ibStart++]) % BASE;
                    this.checksumB = (this.checksumB + this.checksumA) % BASE;
                }
            }

            /// <summary>
            /// ハッシュアルゴリズムを計算を終了します。
            /// </summary>
            /// <returns>計算値です。</returns>
            protected override byte[] HashFinal() {
                // Packs B and then A, each as 16 bits in big-endian order. The 0xFF00 masks are
                // enough because both values stay below 65536. The one-byte example above yields
                // 00 62 00 62.
                byte[] hashValue = new byte[4];
                hashValue[0] = (byte)((this.checksumB & 0xFF00) >> 8);
                hashValue[1] = (byte)(this.checksumB & 0x00FF);
                hashValue[2] = (byte)((this.checksumA & 0xFF00) >> 8);
                hashValue[3] = (byte)(this.checksumA & 0x00FF);
                this.HashValue = hashValue;
                return this.HashValue;
            }
        }

        /// <summary>
        /// Prefixes the detail with a line break and wraps it in parentheses after the
        /// connect-error text; a null or empty detail gives the text alone. Example: "TimedOut"
        /// gives the connect error, a new line, then "(TimedOut)".
        /// </summary>
        private ApplicationException connectException(string message) {
            if (!string.IsNullOrEmpty(message)) {
                message = Environment.NewLine + "(" + message + ")";
            }
            return new ApplicationException(Resources.ExceptionMessage_ConnectError + message);
        }

        private ApplicationException connectException(TimeoutException ex) {
            // Every timeout reads the same, with the TimedOut detail; the exception's own message
            // is not used.
            return connectException("TimedOut");
        }

        private ApplicationException connectException(SocketException ex) {
            // SocketError.Success adds no detail. Any other code appends its enum name, such as
            // ConnectionRefused.
            return connectException(ex.SocketErrorCode == SocketError.Success ? null : ex.SocketErrorCode.ToString());
        }

        /// <summary>
        /// Probes the device with a version-2 handshake using the stored credentials. Success means
        /// protocol 2. A failed handshake means protocol 1, unless err_id is IDS_NO_SUPPORT or the
        /// project targets PRJ_DEV_TYPE_G; both of those are reported as a project format mismatch.
        /// In USB mode, or when the socket cannot be opened, the result is PROTOCOL_TYPE_NONE,
        /// which callers report as a generic failure.
        /// </summary>
        private PROTOCOL_TYPE GetProtocolType(NetworkCipherConnectionControl connCtrl) {
            if (!GlobalConstant.USE_USB_COM) {
                string address = getAddress().ToString();
                ushort dev_id = 0;
                ushort[] version = new ushort[3];
                byte status = 0;
                int err_id = 0;
                if (connCtrl.client_open(address, GlobalConstant.SELECTED_NETWORK_PORT(GlobalConstant.DEV_TYPE), ref err_id)) {
                    // Credentials are copied into zero-filled 64-byte buffers. If a value
                    // converted by Util.getBytes is longer than 64 bytes, CopyTo throws.
                    byte[] login_id = new byte[64];
                    byte[] password = new byte[64];
                    Util.getBytes(GlobalConstant.SERV_LOGIN_ID).CopyTo(login_id, 0);
                    Util.getBytes(GlobalConstant.SERV_PASSWORD).CopyTo(password, 0);
                    if (connCtrl.connect(login_id, password, ref dev_id, version, ref status, ref err_id, GlobalConstant.DEV_TYPE)) {
                        // The probe connection is closed in both outcomes, so the caller starts
                        // its real session on a fresh connection.
                        connCtrl.close();
                        return PROTOCOL_TYPE.PROTOCOL_TYPE_2;
                    } else {
                        connCtrl.close();
                        if (err_id == (int)NetworkCipherConnectionControl.DL30XferErrEnum.IDS_NO_SUPPORT) {
                            throw new ApplicationException(Resources.ExceptionMessage_NoMatchProjectFormat);
                        } else if (GlobalConstant.DEV_TYPE == PRJ_DEV_TYPE.PRJ_DEV_TYPE_G) {
                            // パスワード認証の時にDL3000とDL2000は区別されないので、GXで接続失敗なら、プロジェクトの種類が該当しないはず。
                            throw new ApplicationException(Resources.ExceptionMessage_NoMatchProjectFormat);
                        }
                        return PROTOCOL_TYPE.PROTOCOL_TYPE_1;
                    }
                }
            }
            return PROTOCOL_TYPE.PROTOCOL_TYPE_NONE;
        }

        /// <summary>
        /// Opens the socket, runs the connect handshake and then logs in, all with the stored login
        /// ID and password read at call time. On true the connection is left open, and the caller
        /// must close it. On a failure after the open, it is closed here, and err_id, passed by
        /// reference to each step, holds the code to inspect. In USB mode it returns false and
        /// leaves err_id untouched.
        /// </summary>
        private bool LogonDL30Ver2_0(NetworkCipherConnectionControl connCtrl, ref int err_id) {
            if (!GlobalConstant.USE_USB_COM) {
                string address = getAddress().ToString();
                ushort dev_id = 0;
                ushort[] version = new ushort[3];
                byte status = 0;
                int port = GlobalConstant.SELECTED_NETWORK_PORT(GlobalConstant.DEV_TYPE);
                if (connCtrl.client_open(address, port, ref err_id)) {
                    byte[] login_id = new byte[64];
                    byte[] password = new byte[64];
                    Util.getBytes(GlobalConstant.SERV_LOGIN_ID).CopyTo(login_id, 0);
                    Util.getBytes(GlobalConstant.SERV_PASSWORD).CopyTo(password, 0);
                    if (connCtrl.connect(login_id, password, ref dev_id, version, ref status, ref err_id, GlobalConstant.DEV_TYPE)) {
                        if (connCtrl.login(login_id, password, ref err_id)) {
                            return true;
                        }
                    }
                    connCtrl.close();
                }
            }
            return false;
        }
    }
}
