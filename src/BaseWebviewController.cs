using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BaseWebviewController : MonoBehaviour {

    protected UniWebView webView;
    public RectTransform rect;
    public GameObject loading;
    public GameObject closeButton;
    protected void Init(string urlLink) {
         this.webView = FindObjectOfType<UniWebView>();
        if (this.webView == null) {
            GameObject hub = new GameObject("UniWebView");
            this.webView = hub.AddComponent<UniWebView>();
        }
        Reset();
        this.webView.ReferenceRectTransform = rect;
        var agent = PlayerPrefs.GetString("AGENT", "Mozilla/5.0 (iPhone; CPU iPhone OS 8_0 like Mac OS X) AppleWebKit/600.1.4 (KHTML, like Gecko) Version/8.0 Mobile/12A365 Safari/600.1.4");
        if (!string.IsNullOrEmpty(agent) && ! agent.Equals("disable"))
        {
            webView.SetUserAgent(agent);
        }
        var spinner = PlayerPrefs.GetString("SHOW_SPINNER", "false");
        webView.SetShowSpinnerWhileLoading(spinner == "true");
        webView.OnPageStarted += (webView, url) =>
        {
            Debug.LogError("==========Web load start " + url + " ============");

        };
        webView.OnPageFinished += (view, statusCode, url) =>
        {
            Debug.LogError("==========Web finished============");
            loading.SetActive(false);
            this.webView.Show();
        };
        webView.OnPageErrorReceived += (webView, errorCode, errorMessage) => {
            Debug.LogError("OnPageErrorReceived  " + webView.Url + " - " + errorCode + " - " + errorMessage);
            if (errorCode == -2)
            {
                closeButton.GetComponentInChildren<Text>().text = "We could not establish a connection with our servers.\n\nPlease try again when you are connected to the internet.";
                closeButton.SetActive(true);
                loading.SetActive(false);
                webView.Hide();
            }
        };
        this.webView.OnMessageReceived += OnReceivedMessage;
        this.webView.OnKeyCodeReceived += OnKeyCodeReceived;
        UniWebViewLogger.Instance.LogLevel = ServerConfig.IsEnableLog()? UniWebViewLogger.Level.Verbose : UniWebViewLogger.Level.Off;
        webView.Load(urlLink);
        Debug.LogError("Web loading...");
    }

    public void Reset()
    {
        closeButton.SetActive(false);
        webView.Hide();
        loading.SetActive(true);
    }
    public void ShowNeedlogin()
    {
        closeButton.GetComponentInChildren<Text>().text = "Please check login or your network to see your rank.";
        closeButton.SetActive(true);
        loading.SetActive(false);
    }


    private string ArgsValue(Dictionary<string, string> Args, string key, string defaultVal)
    {
        if (Args == null) return defaultVal;
        return Args.ContainsKey(key) ? Args[key] : defaultVal;
    }
    
    protected void OnReceivedMessage(UniWebView webView, UniWebViewMessage message) {
        Debug.Log(message.RawMessage + " - Path: " + message.Path);
        if (message.Path == "lauch")
        {
            SceneManager.LoadScene(0);
            return;
        }
        if (message.Path == "lauch1")
        {
            SceneManager.LoadScene("MenuScene");
            return;
        }
        if (message.Path == "open")
        {
            Debug.LogError(message.Args["data"]);
            Application.OpenURL(message.Args["data"]);
            return;
        }
        if (message.Path == "close")
        {
            Hide();
            return;
        }
        if (message.Path == "fblogin")
        {
             
            FBLogin();
            return;
        }
        if (message.Path == "reqchallenge")
        {
            FBUtil.RequestChallenge(ArgsValue(message.Args, "title", null),
                ArgsValue(message.Args, "des", null),
                ArgsValue(message.Args, "friends", null));
            return;
        }
        if (message.Path == "share")
        {
            FBUtil.Share(ArgsValue(message.Args, "title", null),
                ArgsValue(message.Args, "des", null),
                ArgsValue(message.Args, "url", null));
            return;
        }
        if (message.Path == "cache")
        {
            foreach (KeyValuePair<string, string> pair in message.Args)
            {
                Debug.LogError("cache: " + pair.Key + " -- " + pair.Value);
                PlayerPrefs.SetString(pair.Key, pair.Value);
            }
            return;
        }
        
        if (message.Path == "market")
        {
            var url = message.Args["data"];
            if (url.StartsWith("http"))
            {
                Application.OpenURL(url);
            }
            else
            {
                GDUtils.OpenMarket(url);
            }
            return;
        }

        if (message.Path == "live")
        {
            Live(message.RawMessage.Replace("uniwebview://live?data=",""));
            return;
        }
        Debug.Log("not found");
    }
    

    protected void OnKeyCodeReceived(UniWebView webView, int keyCode) {
        if (keyCode == 4)
        {
            Debug.LogError("back to hide");
            Hide();
        }
    }

    public void FBLogin()
    {
        Hide();
        FBUtil.Login();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        webView.Hide();
    }
    
     

    private void Live(string url)
    {
        webView.Load(url);
    }

    public static string PlatformName()
    {
#if UNITY_IOS
            return "IOS";
# elif UNITY_ANDROID
            return "ANDROID";
#else
        return "?";
#endif
        
    }
}
