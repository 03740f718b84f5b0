// Stand-in for unity-webview's WebViewObject (a native web view): no browser. It logs the URLs
// loaded and the visibility as "[web] ...".
using System;
using UnityEngine;
using Callback = System.Action<string>;

public class WebViewObject : MonoBehaviour
{
    public void Init(Callback cb = null, bool transparent = false, string ua = "")
    {
    }

    public void LoadURL(string url)
    {
        Console.WriteLine("[web] load " + url);
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
    }

    public void SetVisibility(bool v)
    {
        Console.WriteLine("[web] visible " + v);
    }
}
