// Stand-in for the SMTP servers that MailController sends the school entry to: a loopback SMTP
// sink (TCP on 127.0.0.1) that accepts every mail, stores it as a file under the given folder and
// logs "[mail] to subject". Plain text only, no authentication.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Servers
{
    public static class SmtpSink
    {
        /// <summary>
        /// The counter numbers stored files and is raised with Interlocked.Increment because each
        /// session runs on its own thread; on its own it cannot overflow in practice.
        /// </summary>
        private static int count;

        /// <summary>Starts accepting on a free loopback port in the background; returns the port.</summary>
        public static int Start(string folder)
        {
            Directory.CreateDirectory(folder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Thread session = new Thread(() => Serve(client, folder));
                    session.IsBackground = true;
                    session.Start();
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private static void Serve(TcpClient client, string folder)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
                writer.NewLine = "\r\n";
                writer.AutoFlush = true;
                writer.WriteLine("220 localhost SMTP sink");

                List<string> recipients = new List<string>();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string command = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
                    if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    if (command == "RCPT")
                    {
                        // Any RCPT address is taken as given and never refused, unlike a real SMTP
                        // server, which may refuse a recipient.
                        recipients.Add(line.Substring(line.IndexOf(':') + 1).Trim().Trim('<', '>'));
                    }
                    if (command == "DATA")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                        }
                        Store(folder, string.Join(",", recipients), data.ToString());
                        recipients.Clear();
                    }
                    // Every command other than QUIT gets one bare 250 OK, including EHLO, HELO,
                    // MAIL and unknown ones. A real SMTP server lists its extensions after EHLO
                    // and rejects commands it does not know.
                    writer.WriteLine("250 OK");
                }
            }
        }

        private static void Store(string folder, string to, string data)
        {
            int number = Interlocked.Increment(ref count);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + number + ".eml"), data);

            // Subject header: unfold, then decode the =?charset?B?...?= words System.Net.Mail writes
            System.Text.RegularExpressions.Match subject = Regex.Match(data, @"^Subject:([^\r\n]*(?:\r\n[ \t][^\r\n]*)*)", RegexOptions.Multiline);
            string text = Regex.Replace(subject.Groups[1].Value, @"\?=\s+=\?", "?==?");
            text = Regex.Replace(text, @"=\?([^?]+)\?B\?([^?]*)\?=", m => Encoding.GetEncoding(m.Groups[1].Value).GetString(Convert.FromBase64String(m.Groups[2].Value)));
            Console.WriteLine("[mail] " + to + " " + text.Trim());
        }
    }
}
