using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Properties;

namespace DlDesigner.Control.Connection
{
	/// <summary>
	/// Sends and receives data through TCP/IP network connection.
	/// </summary>
	public class NetworkConnectionControl : IDisposable
	{
		#region Constant

		/// <summary>
		/// Start of text.
		/// </summary>
		private const byte B_STX = 0x02;

		#endregion

		/// <summary>
		/// Socket instance using network communication.
		/// </summary>
		private Socket socket;

		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkConnectionControl"/> class.
		/// </summary>
		/// <param name="remoteEP">Endpoint location of connection.</param>
		public NetworkConnectionControl(EndPoint remoteEP)
		{
			// Create Socket
			this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

			// Enable keepalive flag of socket
			this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);

			// Windows tcp_keepalive layout of three 4-byte ints: on = 1, idle time 180000 ms (3
			// minutes) before the first probe, then 1000 ms between probes.
			byte[] inValue = new byte[12];
			BitConverter.GetBytes(1).CopyTo(inValue, 0);
			BitConverter.GetBytes(180000).CopyTo(inValue, 4);
			BitConverter.GetBytes(1000).CopyTo(inValue, 8);
			byte[] outValue = new byte[4];
			this.socket.IOControl(IOControlCode.KeepAliveValues, inValue, outValue);

			// Connect with DL-30 server
			this.socket.Connect(remoteEP);
		}

		/// <summary>
		/// Sends the specified buffer data to DL-30.
		/// </summary>
		/// <param name="buffer">Buffer data to send.</param>
		private void send(byte[] buffer)
		{
			// Send buffer data to DL-30
			int sendSize = 0;
			// Send may accept fewer bytes than asked, so keep sending the remainder. Each call can
			// block up to 120 s before the socket throws.
			while (sendSize < buffer.Length)
			{
				this.socket.SendTimeout = 120000;
				sendSize += this.socket.Send(buffer, sendSize, buffer.Length - sendSize, SocketFlags.None);
			}

			// Check proper transmition of data
			if (sendSize < buffer.Length)
			{
				throw new TimeoutException();
			}
		}

		/// <summary>
		/// Receives buffer data from DL-30.
		/// </summary>
		/// <param name="size">The expected received data size.</param>
		/// <returns>Received buffer data.</returns>
		private byte[] receive(int size)
		{
			// Receive buffer data from DL-30
			byte[] buffer = new byte[size];
			int receiveSize = 0;
			// A zero-byte Receive means the peer closed the connection. The loop stops and the
			// short count below raises a SocketException.
			while (receiveSize < buffer.Length)
			{
				this.socket.ReceiveTimeout = 120000;

				try
				{
					int ret = this.socket.Receive(buffer, receiveSize, buffer.Length - receiveSize, SocketFlags.None);
					if (ret > 0)
					{
						receiveSize += ret;
					}
					else
					{
						break;
					}
				}
				catch
				{
					throw;
				}
			}

			// Check proper transmition of data
			if (receiveSize < buffer.Length)
			{
				throw new SocketException();
			}

			return buffer;
		}

		/// <summary>
		/// Checks the received data is valid.
		/// </summary>
		/// <param name="buffer">The received data.</param>
		/// <param name="command">The command to be send.</param>
		/// <returns>Whether the received data is valid.</returns>
		private bool checkReceiveData(byte[] buffer, char command)
		{
			// Check the received data start with control code "STX" and the type is same as the sent data
			if (buffer[0] != B_STX)
			{
				throw new SocketException();
			}
			if (buffer[1] != (byte)command)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sends the command to DL-30.
		/// </summary>
		/// <param name="command">Command data.</param>
		/// <param name="data">Data to send.</param>
		/// <returns>Whether the specified command is valid.</returns>
		private bool sendCommand(char command, byte[] data)
		{
			// Make command data to send to DL-30
			byte[] buffer = new byte[112];
			// The request header is a fixed 112 bytes: STX at 0, command at 1, bytes 2-3 zero,
			// login ID at 4, password at 56, payload length as Int32 at 108. The ID and password
			// must each fit in 52 bytes or they spill into the next field.
			buffer[0] = B_STX;
			buffer[1] = (byte)command;
			Util.getBytes(GlobalConstant.SERV_LOGIN_ID).CopyTo(buffer, 4);
			Util.getBytes(GlobalConstant.SERV_PASSWORD).CopyTo(buffer, 56);
			BitConverter.GetBytes(data.Length).CopyTo(buffer, 108);

			// Send command to DL-30
			this.send(buffer);

			// Receives response of DL-30
			if (this.checkReceiveData(this.receive(8), 'l') == false)
			{
				// The 8-byte acknowledgement must carry type 'l' before the payload goes out.
				// Otherwise nothing is sent and false is returned. A reply not starting with STX
				// throws instead.
				return false;
			}

			// Sends data to DL-30
			this.send(data);

			return true;
		}

		/// <summary>
		/// Checks the status of DL-30.
		/// </summary>
		/// <returns>Whether the response of DL-30 is valid.</returns>
		public bool checkStatus()
		{
			// Checks response of DL-30
			if (this.sendCommand(GlobalConstant.PROJECT_STATUS, Util.getBytes(null)) == false)
			{
				return false;
			}

			// Check the received data is valid
			byte[] response = this.receive(8);
			if (this.checkReceiveData(response, GlobalConstant.PROJECT_RESULT) == false)
			{
				throw new SocketException();
			}

			// Bytes 4-7 of the reply hold the payload length. The whole payload is read before its
			// size is checked, and only its first byte is used.
			int responseSize = BitConverter.ToInt32(response, 4);
			byte statusData = this.receive(responseSize)[0];

			// Check the status of DL-30
			if (responseSize != 6)
			{
				throw new ApplicationException(Resources.ExceptionMessage_FailedGetStatus);
			}
			
			// Over the network only an N-type device is accepted. G-mode projects get the
			// format-mismatch error, and other projects get the unsupported-device error.
			if (statusData != DL30.TYPE_N)
			{
				if (GlobalConstant.DEV_TYPE == PRJ_DEV_TYPE.PRJ_DEV_TYPE_G)
				{
					// No matching project format.
					throw new ApplicationException(Resources.ExceptionMessage_NoMatchProjectFormat);
				}
				else
				{
					throw new ApplicationException(Resources.ExceptionMessage_DeviceUnSupported);
				}
			}

			return true;
		}

		/// <summary>
		/// Sends transmission data to DL-30.
		/// </summary>
		/// <param name="key">Upload data file name</param>
		/// <param name="data">Upload data array.</param>
		public void sendData(string key, byte[] data)
		{
			// Check command sending
			if (this.sendCommand(GlobalConstant.PROJECT_SEND, Util.getBytes(key)) == false)
			{
				// The file name goes first, then the contents. Each is a separate command that
				// must be acknowledged.
				throw new SocketException();
			}

			// Check data sending
			if (this.sendCommand(GlobalConstant.PROJECT_DATA, data) == false)
			{
				throw new SocketException();
			}

			// Check the received data is valid
			byte[] result = this.receive(8);
			if (this.checkReceiveData(result, 'd') == false)
			{
				// A final reply whose type is not 'd' reports byte 2 as the device's failure code.
				throw new ApplicationException(Resources.ExceptionMessage_FailedCode + result[2]);
			}
		}

		#region IDisposable 멤버

		/// <summary>
		/// Closes the socket instance to release resources.
		/// </summary>
		public void Dispose()
		{
			this.socket.Dispose();
			this.socket = null;
		}

		#endregion
	}
}
