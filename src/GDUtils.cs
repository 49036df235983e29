using UnityEngine;

public class GDUtils {
    public static void OpenMarket(string id)
    {
#if UNITY_IOS
        Application.OpenURL("itms-apps://itunes.apple.com/app/id" + id);
#elif UNITY_ANDROID
        Application.OpenURL("market://details?id=" + id);
#endif
    }
}
