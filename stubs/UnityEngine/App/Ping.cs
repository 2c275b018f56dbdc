// Stand-in for the Unity engine: Ping, an ICMP echo sent in the background through .NET.
using System;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Ping
    {
        volatile bool m_done;
        volatile int m_time = -1;

        public Ping(string address)
        {
            Task.Run(async () =>
            {
                try
                {
                    using (System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping())
                    {
                        System.Net.NetworkInformation.PingReply r = await p.SendPingAsync(address, 3000);
                        if (r.Status == System.Net.NetworkInformation.IPStatus.Success) m_time = (int)r.RoundtripTime;
                    }
                }
                catch (Exception) { }
                finally { m_done = true; }
            });
        }

        public bool isDone { get { return m_done; } }
        // round trip in milliseconds, -1 until answered or when there was no answer
        public int time { get { return m_time; } }
        public void DestroyPing() { }
    }
}
