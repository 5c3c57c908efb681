// Stand-in for the Unity engine (UnityEngine): Ping, an ICMP echo handed on to System.Net.NetworkInformation.Ping
// on a background task; time is the round trip in milliseconds, or -1 on failure.
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine {
	public sealed class Ping {
		private const int TimeoutMilliseconds = 2000;
		private volatile bool m_Done;
		private int m_Time = -1;

		public Ping(string address) {
			ip = address;
			Task.Run(() => Send(address));
		}

		public string ip { get; private set; }

		public bool isDone {
			get { return m_Done; }
		}

		public int time {
			get { return m_Done ? m_Time : -1; }
		}

		void Send(string address) {
			try {
				using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping()) {
					PingReply reply = ping.Send(address, TimeoutMilliseconds);
					if (reply.Status == IPStatus.Success) {
						m_Time = (int)reply.RoundtripTime;
					}
				}
			} catch (Exception) {
				m_Time = -1;
			} finally {
				m_Done = true;
			}
		}
	}
}
