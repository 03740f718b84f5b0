// Stand-in for the SocialConnector plugin (native share sheet): no network. It logs the service,
// text, URL and image path shared as "[share] ..." and reports the share done.
using System;

public class SocialConnector
{
    public enum ServiceType
    {
        Twitter = 0,
        Facebook = 1,
    }

    public static void PostMessage(ServiceType serviceType, string message, string url)
    {
        PostMessage(serviceType, message, url, null);
    }

    public static void PostMessage(ServiceType serviceType, string message, string url, string imagePath)
    {
        string text = message == null ? string.Empty : message.Replace("\n", " ");
        Console.WriteLine("[share] " + serviceType + " " + text + " " + url + (string.IsNullOrEmpty(imagePath) ? string.Empty : " " + imagePath));
        Console.WriteLine("[share] done");
    }
}
