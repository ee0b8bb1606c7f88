using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Properties;
using DlDesigner.Views;

namespace DlDesigner.Control.Connection
{
	/// <summary>
	/// Sends and receives data through USB COM serial connection.
	/// </summary>
	public class UsbComConnectionControl : IDisposable
	{
		#region Constant

		/// <summary>
		/// Start of text.
		/// </summary>
		private const byte B_STX = 0x02;

		/// <summary>
		/// End of text.
		/// </summary>
		private const byte B_ETX = 0x03;

		/// <summary>
		/// End of transmission.
		/// </summary>
		private const byte B_EOT = 0x04;

		/// <summary>
		/// Enquiry.
		/// </summary>
		private const byte B_ENQ = 0x05;

		/// <summary>
		/// Acknowledgement.
		/// </summary>
		private const byte B_ACK = 0x06;

		/// <summary>
		/// Negative acknowledgement.
		/// </summary>
		private const byte B_NAK = 0x15;

		/// <summary>
		/// End of transmission block.
		/// </summary>
		private const byte B_ETB = 0x17;

		#endregion

		/// <summary>
		/// Serial port instance using UART communication.
		/// </summary>
		private SerialPort port;

		/// <summary>
		/// Initializes a new instance of the <see cref="UsbComConnectionControl"/> class.
		/// </summary>
		/// <param name="usbCom">COM port name of USB port.</param>
		public UsbComConnectionControl(string usbCom)
		{
			// USB serial communication, do not edit
			this.port = new SerialPort(usbCom, 38400, Parity.None, 8, StopBits.One);
			this.port.Open();
		}

		/// <summary>
		/// Sends the specified buffer data to DL-30.
		/// </summary>
		/// <param name="buffer">Buffer data to send.</param>
		private void send(byte[] buffer)
		{
			// Send buffer data to DL-30 using USB-COM serial communication.
			this.port.Write(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Receives buffer data from DL-30.
		/// </summary>
		/// <param name="size">The expected received data size.</param>
		/// <returns>Received buffer data.</returns>
		private byte[] receive(int size, byte? command = null)
		{
			// Receive buffer data from DL-30.
			byte[] buffer = new byte[size];
			int receiveSize = 0;
			for (int i = 0; (receiveSize < buffer.Length) && (i < 300); i++)
			{
				this.port.ReadTimeout = 10;

				try
				{
					if (command != null)
					{
						if (receiveSize == 0)
						{
							receiveSize = this.port.Read(buffer, receiveSize, 1);
							if ((receiveSize == 0) || (buffer[0] != command))
							{
								receiveSize = 0;
								continue;
							}
						}
					}

					receiveSize += this.port.Read(buffer, receiveSize, buffer.Length - receiveSize);
				}
				catch (TimeoutException)
				{
					// Try again in time of error
				}
			}

			// Check proper transmition of data
			if (receiveSize < buffer.Length)
			{
				return null;
			}

			return buffer;
		}

		/// <summary>
		/// Checks the received data is valid.
		/// </summary>
		/// <param name="buffer">Data to check.</param>
		/// <param name="command">Command to check.</param>
		/// <returns>Whether the received data is valid.</returns>
		private bool checkReceiveData(byte[] buffer, byte command)
		{
			// Check the received data start with the expected code or "NAK"
			if (buffer[0] == command)
			{
				return true;
			}
			else if (buffer[0] == B_NAK)
			{
				return false;
			}

			throw new IOException(string.Empty);
		}

		/// <summary>
		/// Sends the command to DL-30.
		/// </summary>
		/// <param name="command">Command data to send.</param>
		/// <param name="data">Data to send.</param>
		/// <param name="blockNo">Block number of data to send.</param>
		/// <param name="last">Last block of data to send.</param>
		private void sendCommand(char command, byte[] data, byte blockNo, bool last)
		{
			// Make command data to send to DL-30
			var buffer = new List<byte>();
			buffer.Add(B_STX);
			buffer.Add(blockNo);
			buffer.Add((byte)(0xFF - blockNo));
			buffer.Add((byte)command);
			buffer.Add((byte)((data.Length >> 8) & 0xFF));
			buffer.Add((byte)(data.Length & 0xFF));
			buffer.AddRange(data);
			buffer.Add(last ? B_ETB : B_ETX);

			var reqCrc = this.getCrc(buffer);
			buffer.Add((byte)((reqCrc >> 8) & 0xFF));
			buffer.Add((byte)(reqCrc & 0xFF));

			this.port.DiscardInBuffer();
			this.port.DiscardOutBuffer();

			for (int i = 3; (i > 0) || this.throwTimeout(); i--)
			{
				// Sends command to DL-30
				this.send(buffer.ToArray());
				var checkBuffer = this.receive(1);
				if (checkBuffer == null)
				{
					Thread.Sleep(2000);
				}
				else if (this.checkReceiveData(checkBuffer, B_ACK) == true)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Sends the command to DL-30.
		/// </summary>
		/// <param name="reqCommand">Command data to send.</param>
		/// <param name="resCommand">Command data expected to be received.</param>
		/// <returns>Received data buffer.</returns>
		private byte[] sendCommand(char reqCommand, char resCommand)
		{
			// Sending the request command
			this.sendCommand(reqCommand, Util.getBytes(string.Empty), 0, true);
			this.send(new byte[] { B_ENQ });

			// Receiving the response command
			var resData = new List<byte>();
			bool last = false;
			for (int blockNo = 0; last == false; blockNo++)
			{
				for (int i = 3; (i > 0) || this.throwTimeout(); i--)
				{
					// Find start of text code
					byte[] startText = null;
					for (int j = 0; (startText == null) && (j < 4); j++)
					{
						startText = this.receive(1, B_STX);
					}

					if (startText != null)
					{
						// Check data comfirmation
						byte[] header = this.receive(5);
						if (header != null)
						{
							bool invalid = false;

							invalid = invalid || ((header[0] + header[1]) != 0xFF);

							if ((invalid == false) && (header[2] != '*'))
							{
                                invalid = invalid || (header[0] != blockNo);
                                invalid = invalid || (header[2] != resCommand);
							}

							if (invalid == true)
							{
								while (true)
								{
									this.port.DiscardInBuffer();
									System.Threading.Thread.Sleep(100);
									if (this.receive(1) == null)
									{
										break;
									}
								}

								continue;
							}
							else
							{
								// Check data
								int size = (header[3] << 8) + header[4];
								byte[] data = this.receive(size);
								if (data != null)
								{
									// COM serial communication, do not edit
									byte[] CRC1byte = this.receive(3);
									if (CRC1byte != null)
									{
										if ((CRC1byte[0] == B_ETX) || (CRC1byte[0] == B_ETB))
										{
                                            var checkData = new List<byte>();
                                            checkData.AddRange(startText);
                                            checkData.AddRange(header);
                                            checkData.AddRange(data);
                                            checkData.Add(CRC1byte[0]);
                                            if (this.getCrc(checkData) != ((CRC1byte[1] << 8) + CRC1byte[2]))
											{
												// Bad communication
												this.send(new byte[] { B_NAK });
											}
											else
											{
												// Response OK
												this.send(new byte[] { B_ACK });
												resData.AddRange(data);
												last = CRC1byte[0] == B_ETB;
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			this.send(new byte[] { B_EOT });

			return resData.ToArray();
		}

		/// <summary>
		/// Checks the status of DL-30.
		/// </summary>
		public void checkStatus()
		{
			var buffer = this.sendCommand(GlobalConstant.PROJECT_STATUS, GlobalConstant.PROJECT_RESULT);

			// Check the received data is valid
			if (buffer.Length != 6)
			{
				throw new ApplicationException(Resources.ExceptionMessage_FailedGetStatus);
			}

			// Check the status of DL-30
			if (buffer[0] != DL30.TYPE_G && buffer[0] != DL30.TYPE_N)
			{
				throw new ApplicationException(Resources.ExceptionMessage_DeviceUnSupported);
			}

			if (GlobalConstant.DEV_TYPE == PRJ_DEV_TYPE.PRJ_DEV_TYPE_G && buffer[0] != DL30.TYPE_G)
			{
				throw new ApplicationException(Resources.ExceptionMessage_NoMatchProjectFormat);
			}

			if (GlobalConstant.DEV_TYPE == PRJ_DEV_TYPE.PRJ_DEV_TYPE_N && buffer[0] != DL30.TYPE_N)
			{
				throw new ApplicationException(Resources.ExceptionMessage_NoMatchProjectFormat);
			}
		}

		/// <summary>
		/// Sends transmission data to DL-30.
		/// </summary>
		/// <param name="key">Upload data file name</param>
		/// <param name="data">Upload data array.</param>
		/// <param name="value">Digital number value of chechsum.</param>
		/// <param name="dlgProgress">Progress status form.</param>
		public void sendData(string key, byte[] data, byte value, FormProgress dlgProgress)
		{
			// Check command sending
			this.sendCommand(GlobalConstant.PROJECT_SEND, Util.getBytes(key), 0, false);
			
			// Checks data sending
			// Empty data still goes as one empty block flagged last.
			for (int blockNo = 1; blockNo == 1 || (blockNo - 1) * 1024 < data.Length; blockNo++)
			{
				int offset = (blockNo - 1) * 1024;

				// Leave command last data
				var buffer = new byte[Math.Min(1024, data.Length - offset)];
				Buffer.BlockCopy(data, offset, buffer, 0, buffer.Length);

				this.sendCommand(GlobalConstant.PROJECT_DATA, buffer, (byte)(blockNo & 0xFF), (data.Length - offset <= 1024));

				// Update progress status
				dlgProgress.Invoke(new MethodInvoker(() => 
				{
					dlgProgress.barProgress.Value += buffer.Length;
				}));
			}

			var checkBuffer = this.receive(1);
			if ((checkBuffer == null) || (this.checkReceiveData(checkBuffer, B_EOT) == false))
			{
				this.throwTimeout();
			}

			byte[] result;
			while (true)
			{
				result = this.sendCommand('A', 'a');
				if ((result.Length < 2) || (result[0] != value))
				{
					throw new ApplicationException(Resources.ExceptionMessage_FailedTransmittion);
				}
				else
				{
					if (result[1] == 0)
					{
						break;
					}
					else if (result[1] == 1)
					{
						// Retry after half sec
						Thread.Sleep(500);
					}
					else
					{
						throw new ApplicationException(Resources.ExceptionMessage_FailedCode + result[1]);
					}
				}
			}
		}

		/// <summary>
		/// Gets CRC-CCITT of the specified values.
		/// </summary>
		/// <param name="values">Values to calculate CRC-CCITT.</param>
		/// <returns>Complemented CRC-CCITT value.</returns>
		private ushort getCrc(IEnumerable<byte> values)
		{
			ushort data = ushort.MaxValue;
			foreach (byte d in values)
			{
				data ^= (ushort)(d << 8);
				for (int b = 0; b < 8; b++)
				{
					if (data << 1 > ushort.MaxValue)
					{
						data = (ushort)((data << 1) & ushort.MaxValue ^ 0x1021);
					}
					else
					{
						data <<= 1;
					}
				}
			}

			return (ushort)(ushort.MaxValue - data);
		}

		/// <summary>
		/// Throwings the timeout exception.
		/// </summary>
		/// <returns>Return False.</returns>
		private bool throwTimeout()
		{
			throw new TimeoutException();
		}

		#region IDisposable 멤버

		/// <summary>
		/// Closes the port instance to release resources.
		/// </summary>
		public void Dispose()
		{
			// Close port
			this.port.Dispose();
			this.port = null;
		}

		#endregion
	}
}
