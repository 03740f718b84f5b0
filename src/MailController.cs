using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Sends one mail over SMTP (System.Net.Mail) in the background and raises SendCompleted on the
/// main thread (from Update) when it is done.
/// The GAME_SMTP_SERVER setting ("host:port"), when set, replaces SmtpHost/SmtpPort; that server
/// is spoken to in plain text.
/// </summary>
public class MailController : MonoBehaviour
{
    public enum MailSendResult
    {
        None = 0,
        Success,
        Error,
        Cancelled,
    }

    public string SmtpHost { get; set; }
    public int SmtpPort { get; set; }
    public string SmtpUserName { get; set; }
    public string SmtpPassword { get; set; }

    /// <summary>送信終了時に呼ばれる。結果に関わらず例外は null にならない（成功時は結果名のメッセージ）</summary>
    public event Action<MailSendResult, Exception> SendCompleted;

    private Task sendTask;

    /// <summary>
    /// Starts sending. enableSsl asks the SMTP server for a secure connection (STARTTLS).
    /// </summary>
    public void Send(string from, string to, string subject, string body, bool enableSsl)
    {
        string host = SmtpHost;
        int port = SmtpPort;
        string server = Environment.GetEnvironmentVariable("GAME_SMTP_SERVER");
        if (!string.IsNullOrEmpty(server))
        {
            int colon = server.LastIndexOf(':');
            host = server.Substring(0, colon);
            port = int.Parse(server.Substring(colon + 1));
            enableSsl = false;
        }

        MailMessage message = new MailMessage(from, to, subject, body);
        message.SubjectEncoding = Encoding.UTF8;
        message.BodyEncoding = Encoding.UTF8;

        SmtpClient client = new SmtpClient(host, port);
        client.EnableSsl = enableSsl;
        client.Credentials = new NetworkCredential(SmtpUserName, SmtpPassword);
        sendTask = sendAsync(client, message);
    }

    private static async Task sendAsync(SmtpClient client, MailMessage message)
    {
        using (client)
        using (message)
        {
            await client.SendMailAsync(message);
        }
    }

    void Update()
    {
        if (sendTask == null || !sendTask.IsCompleted)
        {
            return;
        }

        MailSendResult result = sendTask.IsCanceled ? MailSendResult.Cancelled : sendTask.IsFaulted ? MailSendResult.Error : MailSendResult.Success;
        Exception error = sendTask.Exception != null ? sendTask.Exception.GetBaseException() : null;
        sendTask = null;
        if (SendCompleted != null)
        {
            SendCompleted(result, error ?? new Exception(result.ToString()));
        }
    }
}
