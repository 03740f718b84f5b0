using System;
using System.Collections;
using System.Net.Sockets;

/// <summary>
/// Gets the network time from an NTP server (SNTP over UDP).
/// The server is taken from the GAME_NTP_SERVER setting ("host:port"), else the default below.
/// </summary>
public static class NtpUtil
{
    private const string defaultServer = "pool.ntp.org:123";
    private const int timeoutMillisec = 2000;

    /// <summary>
    /// Coroutine: lets the screen show one frame, then asks the server (waiting at most the
    /// timeout) and calls back with the local time, or DateTime.MinValue when there is no answer.
    /// </summary>
    public static IEnumerator GetTimeStamp(Action<DateTime> callback)
    {
        string server = Environment.GetEnvironmentVariable("GAME_NTP_SERVER");
        if (string.IsNullOrEmpty(server))
        {
            server = defaultServer;
        }
        yield return null;
        callback(requestTime(server));
    }

    private static DateTime requestTime(string server)
    {
        try
        {
            int colon = server.LastIndexOf(':');
            string host = colon < 0 ? server : server.Substring(0, colon);
            int port = colon < 0 ? 123 : int.Parse(server.Substring(colon + 1));

            using (UdpClient client = new UdpClient())
            {
                client.Client.ReceiveTimeout = timeoutMillisec;
                client.Connect(host, port);

                // LI 0, VN 3, Mode 3 (client)
                byte[] request = new byte[48];
                request[0] = 0x1B;
                client.Send(request, request.Length);

                System.Net.IPEndPoint remote = null;
                byte[] answer = client.Receive(ref remote);

                // Transmit Timestamp (bytes 40-47): seconds and fraction since 1900-01-01 UTC
                ulong seconds = (ulong)answer[40] << 24 | (ulong)answer[41] << 16 | (ulong)answer[42] << 8 | answer[43];
                ulong fraction = (ulong)answer[44] << 24 | (ulong)answer[45] << 16 | (ulong)answer[46] << 8 | answer[47];
                double milliseconds = seconds * 1000.0 + fraction * 1000.0 / 0x100000000L;
                return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds).ToLocalTime();
            }
        }
        catch (Exception)
        {
            return DateTime.MinValue;
        }
    }
}
