// Stand-in for the NTP time server that NtpUtil asks for the network time: a loopback SNTP
// responder (UDP on 127.0.0.1) that answers every request with this machine's clock.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
    public static class NtpServer
    {
        /// <summary>Starts answering on a free loopback port in the background; returns the port.</summary>
        public static int Start()
        {
            UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Thread thread = new Thread(() => Serve(server));
            thread.IsBackground = true;
            thread.Start();
            return ((IPEndPoint)server.Client.LocalEndPoint).Port;
        }

        private static void Serve(UdpClient server)
        {
            while (true)
            {
                IPEndPoint client = null;
                byte[] request = server.Receive(ref client);
                if (request.Length < 48)
                {
                    continue;
                }

                byte[] answer = new byte[48];
                answer[0] = 0x24;   // LI 0, VN 4, Mode 4 (server)
                answer[1] = 1;      // stratum 1
                Array.Copy(request, 40, answer, 24, 8);   // Originate = client's Transmit
                WriteTimestamp(answer, 32, DateTime.UtcNow);   // Receive
                WriteTimestamp(answer, 40, DateTime.UtcNow);   // Transmit
                server.Send(answer, answer.Length, client);
            }
        }

        private static void WriteTimestamp(byte[] buffer, int offset, DateTime utc)
        {
            TimeSpan since1900 = utc - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            ulong seconds = (ulong)since1900.TotalSeconds;
            ulong fraction = (ulong)((since1900.TotalSeconds - seconds) * 0x100000000L);
            ulong value = seconds << 32 | fraction;
            for (int i = 0; i < 8; i++)
            {
                buffer[offset + i] = (byte)(value >> (56 - 8 * i));
            }
        }
    }
}
