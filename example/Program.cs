/*
 * Builds a scene around an NBAController and drives it from the console. For each line it loads
 * the text into the web view, or sends key code 4 for "back", runs one frame, and logs the title,
 * the close button's text when it is active, and whether the web view is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Program {
    public static NBAController BuildScene()
    {
        var main = new GameObject("Main");
        var controller = main.AddComponent<NBAController>();
        controller.rect = main.AddComponent<RectTransform>();
        controller.title = main.AddComponent<Text>();
        controller.loading = new GameObject("Loading");
        controller.loading.AddComponent<Image>();
        controller.loading.AddComponent<UIImageAnimation>().sprites = new[] { new Sprite(), new Sprite() };
        controller.closeButton = new GameObject("CloseButton");
        controller.closeButton.AddComponent<Text>();
        return controller;
    }

    public static void Main()
    {
        var controller = BuildScene();
        UniWebView webView = null;
        // The empty first line only runs a frame; the loop ends at end of input, or once scene
        // loading has cleared the controller from Engine.Scene.
        for (var line = ""; line != null && Engine.Scene.Contains(controller); line = Console.ReadLine())
        {
            if (line == "back") webView.PressKey(4);
            else if (line != "") webView.Load(line);
            Engine.Frame();
            webView = UnityEngine.Object.FindObjectOfType<UniWebView>();
            var close = controller.closeButton;
            Debug.Log(controller.title.text + (close.activeSelf ? "\n" + close.GetComponent<Text>().text : "") + "\nWeb view shown: " + webView?.Shown);
        }
    }
}
