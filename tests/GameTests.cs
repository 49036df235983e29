using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests {
    readonly StringWriter log = new();
    NBAController controller;
    UniWebView webView;

    /// <summary>
    /// Writes IGNORE before the scene is built, so the frame run below sees it; prefs set earlier
    /// are not cleared.
    /// </summary>
    void Start(string ignore = "false")
    {
        Console.SetOut(log);
        PlayerPrefs.SetString("IGNORE", ignore);
        SceneManager.LoadScene("Test");
        controller = Program.BuildScene();
        Engine.Frame();
        webView = UnityEngine.Object.FindObjectOfType<UniWebView>();
    }

    string CloseText => controller.closeButton.GetComponent<Text>().text;

    /// <summary>
    /// Serves one request on a loopback port the system picks (port 0) and answers with an empty
    /// 200. It returns the raw request text, up to 4096 bytes, so the headers can be checked.
    /// </summary>
    string LoadServedPage()
    {
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        var request = Task.Run(() =>
        {
            var client = server.AcceptSocket();
            var buffer = new byte[4096];
            client.Receive(buffer);
            client.Send("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n"u8);
            return Encoding.ASCII.GetString(buffer);
        });
        // Passes the server address as the data argument of a live message; Result waits until the
        // server task has read the request.
        webView.Load("uniwebview://live?data=http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/");
        return request.Result;
    }

    [Fact]
    public void StartOpensThePage()
    {
        PlayerPrefs.SetString("PLAYED", "3");
        Start();
        Assert.Equal(Application.productName, controller.title.text);
        // Built from PLAYED 3, the stub's 1080 by 1920 screen and the stub identifier.
        Assert.Equal("https://webview-host.example/webview?type=ANDROID&width=1080&height=1920&package=com.example.game&played=3", webView.Url);
        // The .example host never resolves, so the page fails and the close button shows the
        // connection message.
        Assert.StartsWith("We could not establish a connection", CloseText);
        Assert.True(controller.closeButton.activeSelf);
        Assert.False(controller.loading.activeSelf || webView.Shown);
        // With IGNORE set to true, no web view exists and the log shows the menu scene being
        // loaded.
        Start("true");
        Assert.Contains("LoadScene MenuScene", log.ToString());
        Assert.Null(webView);
    }

    [Fact]
    public void LivePageShowsWithTheUserAgent()
    {
        Start();
        Assert.Contains("User-Agent: Mozilla/5.0 (iPhone", LoadServedPage());
        Assert.True(webView.Shown);
        PlayerPrefs.SetString("AGENT", "disable");
        Start();
        Assert.DoesNotContain("User-Agent", LoadServedPage());
    }

    [Fact]
    public void PageMessagesReachTheirTargets()
    {
        Start();
        foreach (var path in new[] { "cache?S=5", "open?data=http://o", "market?data=http://m", "market?data=a.b", "share?title=T&des=D&url=http://s",
            "reqchallenge?title=T&des=D&friends=1,2", "no", "fblogin", "lauch", "lauch1" })
            webView.Load("uniwebview://" + path);
        Assert.Equal("5", PlayerPrefs.GetString("S", null));
        Assert.False(controller.gameObject.activeSelf);
        foreach (var line in new[] { "OpenURL http://o", "OpenURL http://m", "OpenURL market://details?id=a.b", "FB share: http://s/ T: D",
            "FB request: T: D to 1,2", "not found", "FB login", "LoadScene 0", "LoadScene MenuScene" })
            Assert.Contains(line, log.ToString());
    }

    [Fact]
    public void CloseAndBackKeyHideThePage()
    {
        Start();
        webView.Show();
        // Key code 3 changes nothing; only 4 hides both the controller and the web view.
        webView.PressKey(3);
        Assert.True(controller.gameObject.activeSelf && webView.Shown);
        webView.PressKey(4);
        Assert.False(controller.gameObject.activeSelf || webView.Shown);
        controller.gameObject.SetActive(true);
        webView.Load("uniwebview://close");
        Assert.False(controller.gameObject.activeSelf);
    }

    [Fact]
    public void ShowNeedloginShowsItsMessage()
    {
        Start();
        controller.ShowNeedlogin();
        Assert.Equal("Please check login or your network to see your rank.", CloseText);
    }

    [Fact]
    public void LoadingImageCyclesItsSprites()
    {
        Start();
        // A ref local, so the assignment below replaces the component's own array.
        ref var sprites = ref controller.loading.GetComponent<UIImageAnimation>().sprites;
        // Two sprites over three frames wrap around: 0, then 1, then 0 again.
        foreach (var sprite in new[] { sprites[0], sprites[1], sprites[0] })
        {
            Engine.Frame();
            Assert.Same(sprite, controller.loading.GetComponent<Image>().sprite);
        }
        sprites = [];
        // With no sprites, a frame must still finish within 999 ms.
        Assert.True(Task.Run(Engine.Frame).Wait(999));
    }
}
