using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Sellario.Timers.Sntp
{
	/// <summary>
	/// Simple Network Time Protocol client (RFC 4330): Connect asks TimeServer (UDP port 123) for
	/// the time, which LocalTime then holds in local time.
	/// </summary>
	public class NtpClient
	{
		private const int NTP_PORT = 123;
		private const int PACKET_LENGTH = 48;
		private const int TIMEOUT = 5000;
		private static readonly DateTime NTP_EPOCH = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private string timeServer;
		private DateTime localTime;

		public string TimeServer
		{
			get { return timeServer; }
			set { timeServer = value; }
		}

		/// <summary>
		/// Server time of the last Connect, in local time.
		/// </summary>
		public DateTime LocalTime
		{
			get { return localTime; }
		}

		/// <summary>
		/// Queries the server; with updateSystemTime the computer clock is set to the result.
		/// Network failures throw SocketException.
		/// </summary>
		public void Connect(bool updateSystemTime)
		{
			byte[] packet = new byte[PACKET_LENGTH];
			// LI = 0, version 3, mode 3 (client).
			packet[0] = 0x1B;
			using (UdpClient client = new UdpClient())
			{
				client.Client.ReceiveTimeout = TIMEOUT;
				client.Connect(timeServer, NTP_PORT);
				DateTime sent = DateTime.UtcNow;
				client.Send(packet, packet.Length);
				IPEndPoint remote = null;
				packet = client.Receive(ref remote);
				DateTime received = DateTime.UtcNow;
				if (packet.Length < PACKET_LENGTH)
					throw new SocketException((int)SocketError.NoData);
				// The transmit timestamp is taken as the time half way through the round trip.
				DateTime serverTime = ReadTimestamp(packet, 40).AddTicks((received - sent).Ticks / 2);
				localTime = serverTime.ToLocalTime();
			}
			if (updateSystemTime)
				SetSystemTime(localTime);
		}

		private static DateTime ReadTimestamp(byte[] packet, int offset)
		{
			ulong seconds = 0, fraction = 0;
			for (int i = 0; i < 4; i++)
			{
				seconds = (seconds << 8) | packet[offset + i];
				fraction = (fraction << 8) | packet[offset + 4 + i];
			}
			return NTP_EPOCH.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + (fraction * TimeSpan.TicksPerSecond >> 32)));
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct SYSTEMTIME
		{
			public short Year, Month, DayOfWeek, Day, Hour, Minute, Second, Milliseconds;
		}

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool SetLocalTime(ref SYSTEMTIME time);

		private static void SetSystemTime(DateTime time)
		{
			SYSTEMTIME st = new SYSTEMTIME();
			st.Year = (short)time.Year;
			st.Month = (short)time.Month;
			st.DayOfWeek = (short)time.DayOfWeek;
			st.Day = (short)time.Day;
			st.Hour = (short)time.Hour;
			st.Minute = (short)time.Minute;
			st.Second = (short)time.Second;
			st.Milliseconds = (short)time.Millisecond;
			SetLocalTime(ref st);
		}
	}
}
