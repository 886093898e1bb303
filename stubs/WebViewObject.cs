// Stand-in for the web view plug-in (WebViewObject): keeps and logs what it is given; loads no page.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public Action<string> callback;
    public string url;
    public bool visibility;
    public string margins;

    public void Init(Action<string> cb = null)
    {
        callback = cb;
        Debug.Log("web view: init");
    }

    public void LoadURL(string url)
    {
        this.url = url;
        Debug.Log("web view: load " + url);
    }

    public void SetVisibility(bool visibility)
    {
        this.visibility = visibility;
        Debug.Log("web view: visible " + visibility);
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        margins = $"{left} {top} {right} {bottom}";
        Debug.Log("web view: margins " + margins);
    }
}
