/*
 * On start, shows the product name in an optional label, then either loads the menu scene or
 * passes Init a query URL built from platform, screen size, package and played values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NBAController : BaseWebviewController {


    public Text title;
    // Start is called before the first frame update
    void Start() 
    {
	    
        if (title != null)
        {
            title.text = Application.productName;
        }

        // Only the exact stored string "true" skips the web view; a missing key defaults to
        // "false".
        if ("true".Equals(PlayerPrefs.GetString("IGNORE", "false")))
        {
            SceneManager.LoadScene("MenuScene");
        }
        else
        {
            // Screen size is read once here, so a 1080x1920 screen sends width=1080&height=1920.
            Init("https://webview-host.example/webview?type=" + PlatformName()
            + "&width=" + Screen.width
            + "&height=" + Screen.height
            + "&package=" + ServerConfig.getPackageName()
            + "&played=" + ServerConfig.played());
        }
    }
}
