/*
 * Wraps the exported functions of the native DL30_xfer.dll through P/Invoke and exposes them as
 * boolean methods. Each wrapper passes 1 for the native is_message flag. It treats a native return
 * of exactly 1 as success, and reports any other value as false while the native side fills
 * err_id. The class keeps no fields of its own, so nothing here tracks whether a connection is
 * open between calls.
 */
#region Using Directives

using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Properties;
using DlDesigner.Views;

#endregion

namespace DlDesigner.Control.Connection
{
    class NetworkCipherConnectionControl : IDisposable
    {
        /// <summary>
        /// Members take implicit values 0 to 13 in declaration order, so inserting or reordering a
        /// member shifts every later value.
        /// </summary>
        public enum DL30XferErrEnum
        {
            IDS_ERR_TYPE_NONE,
            IDS_TCP_ERR_HEAD_NG,
            IDS_TCP_ERR_HEAD,
            IDS_TCP_ERR_HEAD_RCV,
            IDS_DECRYPTION_ERR,
            IDS_TCP_ERR_ALLOC,
            IDS_TCP_ERR_RCV,
            IDS_TCP_ERR_SEND,
            IDS_TCP_ERR_RCV_SIZE,
            IDS_ENCRYPTION_ERR,
            IDS_PASSWORD_ERR,
            IDS_STATUS_GET_ERR,
            IDS_TCP_CONNECT_ERR,
            IDS_NO_SUPPORT,
        };



        #region DLL cs wrapper
        /// <summary>
        /// String parameters without an explicit CharSet are marshaled as ANSI, and each ref
        /// parameter is written back by the native call.
        /// </summary>
        [DllImport("DL30_xfer.dll", EntryPoint = "ClientOpen", CallingConvention = CallingConvention.Cdecl)]
        static extern int ClientOpen(String host, int port, int is_message, ref int err_id);

        [DllImport("DL30_xfer.dll", EntryPoint = "Connect", CallingConvention = CallingConvention.Cdecl)]
        static extern int Connect(byte[] lin, byte[] pwd, ref ushort dev_id, ushort[] ver, ref byte status, int is_message, ref int err_id, int dl30_type);

        [DllImport("DL30_xfer.dll", EntryPoint = "Login", CallingConvention = CallingConvention.Cdecl)]
        static extern int Login(byte[] lin, byte[] pwd, int is_message, ref int err_id);

        [DllImport("DL30_xfer.dll", EntryPoint = "Put", CallingConvention = CallingConvention.Cdecl)]
        static extern int Put(ref int err_id, ref int error_code, byte[] filename, byte[] buf, uint size, byte[] error_message, int is_message);

        [DllImport("DL30_xfer.dll", EntryPoint = "Get", CallingConvention = CallingConvention.Cdecl)]
        static extern int Get(byte[] filename, byte[] buf, ulong buf_size, ref ulong size, int is_message, ref int err_id);

        [DllImport("DL30_xfer.dll", EntryPoint = "Close", CallingConvention = CallingConvention.Cdecl)]
        static extern int Close();
        #endregion

        #region Constructor
        public NetworkCipherConnectionControl()
        {
        }
        #endregion

        #region Project Transfer(Cipher Type Connection)
        public bool client_open(String host, int port, ref int err_id)
        {
            int ret;

            ret = ClientOpen(host, port, 1, ref err_id);

            // Only exactly 1 counts as success. Zero, negative or any other positive return all
            // map to false, so callers must read err_id for the reason.
            if (ret != 1)
            {
                return false;
            }
            return true;
        }
        #endregion

        public bool connect(byte[] lin, byte[] pwd, ref ushort dev_id, ushort[] ver, ref byte status, ref int err_id, PRJ_DEV_TYPE type)
        {
            int ret;
            int dl30_type;

            // Only the N and G project types map to a native device type. Any other value returns
            // false before Connect runs, leaving dev_id, ver, status and err_id unchanged.
            if (type == PRJ_DEV_TYPE.PRJ_DEV_TYPE_N)
            {
                dl30_type = DL30.TYPE_N;
            }
            else if (type == PRJ_DEV_TYPE.PRJ_DEV_TYPE_G)
            {
                dl30_type = DL30.TYPE_G;
            }
            else
            {
                return false;
            }

            ret = Connect(lin, pwd, ref dev_id, ver, ref status, 1, ref err_id, dl30_type);

            if (ret != 1)
            {
                return false;
            }
            return true;
        }

        public bool login(byte[] lin, byte[] pwd, ref int err_id)
        {
            int ret;

            ret = Login(lin, pwd, 1, ref err_id);

            if (ret != 1)
            {
                return false;
            }
            return true;
        }

        public bool put(byte[] filename, byte[] buf, uint size, ref int error_code, byte[] error_message, ref int err_id)
        {
            int ret;

            // The native Put takes err_id and error_code first, unlike this wrapper's parameter
            // order. Keep the arguments matched to the extern signature, not to the method
            // signature.
            ret = Put(ref err_id, ref error_code, filename, buf, size, error_message, 1);
            if (ret != 1)
            {
                return false;
            }

            return true;
        }

        public bool close()
        {
            // The native return value is discarded, so this method reports true whatever Close
            // returns.
            Close();
            return true;
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose does not call Close, so disposing alone leaves any native connection as it was.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
