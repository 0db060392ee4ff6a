using System;
using System.IO;
using System.Text;

namespace PluginInterface
{
	/// <summary>
	/// The binary frame of the TCP/IP server: Command, Param1, Param2 and Size (the whole frame
	/// length in bytes) as little-endian Int32, then Info and Data, each as an Int32 byte count and
	/// its UTF-8 text.
	/// </summary>
	public class Message
	{
		public const int HeaderSize = 16;

		public int Command { get; set; }
		public int Param1 { get; set; }
		public int Param2 { get; set; }
		public int Size { get; set; }
		public string Info { get; set; } = string.Empty;
		public string Data { get; set; } = string.Empty;

		public void Set(int command, int param1, int param2, string info, string data)
		{
			Command = command;
			Param1 = param1;
			Param2 = param2;
			Info = info ?? string.Empty;
			Data = data ?? string.Empty;
		}

		public byte[] GetStream()
		{
			byte[] info = Encoding.UTF8.GetBytes(Info ?? string.Empty);
			byte[] data = Encoding.UTF8.GetBytes(Data ?? string.Empty);
			Size = HeaderSize + 4 + info.Length + 4 + data.Length;

			using (MemoryStream stream = new MemoryStream(Size))
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(Command);
				writer.Write(Param1);
				writer.Write(Param2);
				writer.Write(Size);
				writer.Write(info.Length);
				writer.Write(info);
				writer.Write(data.Length);
				writer.Write(data);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Reads a frame from the start of buffer. Null when the buffer is too short for the header;
		/// Info and Data stay empty while the frame's text has not fully arrived.
		/// </summary>
		public static Message GetMessage(byte[] buffer)
		{
			if (buffer == null || buffer.Length < HeaderSize)
				return null;

			Message message = new Message
			{
				Command = BitConverter.ToInt32(buffer, 0),
				Param1 = BitConverter.ToInt32(buffer, 4),
				Param2 = BitConverter.ToInt32(buffer, 8),
				Size = BitConverter.ToInt32(buffer, 12)
			};

			int offset = HeaderSize;
			string info;
			if (ReadText(buffer, ref offset, out info))
			{
				message.Info = info;
				string data;
				if (ReadText(buffer, ref offset, out data))
					message.Data = data;
			}
			return message;
		}

		private static bool ReadText(byte[] buffer, ref int offset, out string text)
		{
			text = string.Empty;
			if (offset + 4 > buffer.Length)
				return false;
			int length = BitConverter.ToInt32(buffer, offset);
			if (length < 0 || offset + 4 + length > buffer.Length)
				return false;
			text = Encoding.UTF8.GetString(buffer, offset + 4, length);
			offset += 4 + length;
			return true;
		}
	}
}
