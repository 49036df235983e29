// Stand-in for the UniWebView plug-in: "uniwebview://" loads are messages.
using System.Web;
using UnityEngine;

public class UniWebView : MonoBehaviour {
    public event Action<UniWebView, string> OnPageStarted;
    public event Action<UniWebView, int, string> OnPageFinished, OnPageErrorReceived;
    public event Action<UniWebView, UniWebViewMessage> OnMessageReceived;
    public event Action<UniWebView, int> OnKeyCodeReceived;
    public RectTransform ReferenceRectTransform;
    public string Url;
    public bool Shown;
    HttpClient client = new();

    public void SetUserAgent(string agent)
    {
        client.DefaultRequestHeaders.Add("User-Agent", agent);
    }

    /// <summary>
    /// Empty here, so no spinner ever shows, unlike the plug-in, which shows one while a page
    /// loads.
    /// </summary>
    public void SetShowSpinnerWhileLoading(bool flag)
    {
    }

    public void Show()
    {
        Shown = true;
    }

    public void Hide()
    {
        Shown = false;
    }

    public void PressKey(int keyCode)
    {
        OnKeyCodeReceived?.Invoke(this, keyCode);
    }

    public void Load(string url)
    {
        if (url.StartsWith("uniwebview://"))
        {
            OnMessageReceived?.Invoke(this, new UniWebViewMessage(url));
            return;
        }
        Url = url;
        OnPageStarted?.Invoke(this, url);
        try
        {
            // Blocks on a plain GET and finishes before Load returns, whereas the plug-in loads
            // asynchronously in a native view.
            OnPageFinished?.Invoke(this, (int)client.Send(new HttpRequestMessage(HttpMethod.Get, url)).StatusCode, url);
        }
        catch (HttpRequestException e)
        {
            OnPageErrorReceived?.Invoke(this, e.HttpRequestError == HttpRequestError.NameResolutionError ? -2 : -1, e.Message);
        }
    }
}

public class UniWebViewMessage {
    public string RawMessage, Path;
    public Dictionary<string, string> Args = new();

    public UniWebViewMessage(string rawMessage)
    {
        RawMessage = rawMessage;
        var uri = new Uri(rawMessage);
        Path = uri.Host;
        var query = HttpUtility.ParseQueryString(uri.Query);
        foreach (string key in query) Args[key] = query[key];
    }
}

public class UniWebViewLogger {
    public enum Level { Verbose, Off }
    public static UniWebViewLogger Instance = new();
    public Level LogLevel;
}
