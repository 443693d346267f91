/*
 * Holds one reading of X, Y, Z and a temperature, tagged with a 32-byte object name, a number and
 * a time. The class reads two 60-byte layouts: a file record, which GetByteBuffer writes and the
 * fromFile constructor reads back, and a device record with packed date fields. A time of
 * DateTime.MinValue marks the reading as empty.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SmartView {
	public class SampleInc {
		[NonSerialized]
		System.Text.Encoding cp1251 = Encoding.GetEncoding(1251);

		bool enable = false;
		byte[] nameObjectByte;
		uint numInck;
		ushort countSens;

		public DateTime Time { get; private set; }
		public float X { get; private set; }
		public float Y { get; private set; }
		public float Z { get; private set; }
		public float Temp { get; private set; }

		public SampleInc() {
			enable = false;
			NameObject = string.Empty;
			numInck = 0;
			countSens = 0;
			Time = DateTime.MinValue;
		}

		public SampleInc(byte[] buffer, bool fromFile) {
			if (fromFile) {
				// File layout: 32-byte name, number at 32, time ticks at 36, then X, Y, Z and Temp
				// floats at 44, 48, 52 and 56.
				nameObjectByte = new byte[32];
				for (int i = 0; i < 32; i++) {
					nameObjectByte[i] = buffer[i];
				}
				numInck = BitConverter.ToUInt32(buffer, 32);
				Time = new DateTime(BitConverter.ToInt64(buffer, 36));
				X = BitConverter.ToSingle(buffer, 44);
				Y = BitConverter.ToSingle(buffer, 48);
				Z = BitConverter.ToSingle(buffer, 52);
				Temp = BitConverter.ToSingle(buffer, 56);
			}
			else
			{
				// Device layout differs at 36 to 43: sensor count, then hour, minute, day and
				// month bytes and a ushort year. Any exception silently stops parsing and keeps
				// the fields read so far.
				try
				{
					nameObjectByte = new byte[32];
					for (int i = 0; i < 32; i++)
					{
						nameObjectByte[i] = buffer[i];
					}
					numInck = BitConverter.ToUInt32(buffer, 32);
					countSens = BitConverter.ToUInt16(buffer, 36);
					int hour = buffer[38];
					//костыль
					while (hour >= 24)
					{
						// Keeps the hour in 0..23; 25 becomes 1.
						hour = hour - 24;
					}
					int minute = buffer[39];
					int day = buffer[40];
					int month = buffer[41];
					int year = BitConverter.ToUInt16(buffer, 42);
					// An impossible date sets MinValue, so IsEmpty reports the reading as empty.
					try
					{
						Time = new DateTime(year, month, day, hour, minute, 0);
					}
					catch
					{
						Time = DateTime.MinValue;
					}
					X = BitConverter.ToSingle(buffer, 44);
					Y = BitConverter.ToSingle(buffer, 48);
					Z = BitConverter.ToSingle(buffer, 52);
					Temp = BitConverter.ToSingle(buffer, 56);
				}
				catch
				{

				}
			}
		}
		
		public string NameObject
		{
			get {
				string str = cp1251.GetString(nameObjectByte);
				return str.TrimEnd('\0');
			}
			// Cuts the encoded name to 32 bytes or pads it with zeros; the getter strips trailing
			// zeros again.
			set {
				byte[] strB = cp1251.GetBytes(value);
				nameObjectByte = new byte[32];
				for (int i = 0; i < 32; i++) {
					if (i < strB.Length)
						nameObjectByte[i] = strB[i];
					else
						nameObjectByte[i] = 0;
				}				
			}
		}

		public uint NumInck
		{
			get {
				return numInck;
			}
			set {
				numInck = value;
			}
		}

		public bool IsEmpty {
			get {
				if (Time == DateTime.MinValue)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Writes the file layout, so the sensor count is not stored and reads back as 0.
		/// </summary>
		public byte[] GetByteBuffer() {
			byte[] buffer = new byte[32 + 28];
			nameObjectByte.CopyTo(buffer, 0);
			BitConverter.GetBytes(numInck).CopyTo(buffer, 32);
			BitConverter.GetBytes(Time.Ticks).CopyTo(buffer, 36);
			BitConverter.GetBytes(X).CopyTo(buffer, 44);
			BitConverter.GetBytes(Y).CopyTo(buffer, 48);
			BitConverter.GetBytes(Z).CopyTo(buffer, 52);
			BitConverter.GetBytes(Temp).CopyTo(buffer, 56);
			return buffer;
		}

	}
}
