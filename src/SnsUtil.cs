using System;
using System.IO;
using System.Text;
using UnityEngine;

public abstract class SnsUtil
{
    public enum SnsType
    {
        Twitter,
        Facebook,
        Line,
    }

    public static void PostMessage(SnsType snsType, string message, string url)
    {
        try
        {
            switch (snsType)
            {
                case SnsType.Twitter:
                case SnsType.Facebook:
                    // The cast keeps the underlying value (Twitter 0, Facebook 1), so reordering
                    // SnsType changes which ServiceType is requested.
                    SocialConnector.PostMessage((SocialConnector.ServiceType)snsType, message, url);
                    break;
                case SnsType.Line:
                    // Only the message is escaped as UTF-8; url is appended after it as given.
                    Application.OpenURL("line://msg/text/" + WWW.EscapeURL(message, Encoding.UTF8) + url);
                    break;
            }
        }
        catch(Exception e)
        {
            Debug.Log(e.Message);
        }
    }
    public static void PostMessage(SnsType snsType, string message, string url, string spritePath, ImageType type)
    {
        try
        {
            switch (snsType)
            {
                case SnsType.Twitter:
                case SnsType.Facebook:
                    string filePath = getTextureUrl(spritePath, type);
                    // An empty path means no sprite path was given or writing the image failed.
                    if (string.IsNullOrEmpty(filePath))
                    {
                        SocialConnector.PostMessage((SocialConnector.ServiceType)snsType, message, url);
                    }
                    else
                    {
                        SocialConnector.PostMessage((SocialConnector.ServiceType)snsType, message, url, filePath);
                    }
                    break;
                case SnsType.Line:
                    Application.OpenURL("line://msg/text/" + WWW.EscapeURL(message, Encoding.UTF8) + url);
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
    }
    public enum ImageType
    {
        PNG,
        JPEG,
        GIF,
        BMP,
    }
    /// <summary>
    /// Returns the written file's path, or an empty string on empty input or on any exception,
    /// which is logged.
    /// </summary>
    private static string getTextureUrl(string spritePath, ImageType type)
    {
        string filePath = string.Empty;
        Sprite sprite;
        if (!string.IsNullOrEmpty(spritePath))
        {
            try
            {
                byte[] data;
                string path;
                sprite = (Sprite)Resources.Load(spritePath, typeof(Sprite));
                // The file name is the last '/' segment of the resource path, so ui/share with
                // JPEG is written as share.jpg in the persistent data path.
                string[] fileStr = spritePath.Split('/');
                switch (type)
                {
                    case ImageType.PNG:
                        data = sprite.texture.EncodeToPNG();
                        path = Application.persistentDataPath + "/" + fileStr[fileStr.Length - 1] + ".png";
                        break;
                    case ImageType.JPEG:
                        data = sprite.texture.EncodeToJPG();
                        path = Application.persistentDataPath + "/" + fileStr[fileStr.Length - 1] + ".jpg";
                        break;
                    // GIF and BMP have no encoder of their own here and fall back to PNG.
                    default:
                        data = sprite.texture.EncodeToPNG();
                        path = Application.persistentDataPath + "/" + fileStr[fileStr.Length - 1] + ".png";
                        break;
                }
                File.WriteAllBytes(path, data);
                filePath = path;
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        return filePath;
    }
}
