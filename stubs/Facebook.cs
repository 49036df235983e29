// Stand-in for the Facebook SDK for Unity: logs each call, signs in no one.
using UnityEngine;

namespace Facebook.Unity;

public static class FB {
    public static void LogInWithReadPermissions(IEnumerable<string> permissions)
    {
        Debug.Log("FB login: " + string.Join(",", permissions));
    }

    public static void AppRequest(string message, IEnumerable<string> to, string title)
    {
        Debug.Log("FB request: " + title + ": " + message + " to " + string.Join(",", to ?? []));
    }

    public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription)
    {
        Debug.Log("FB share: " + contentURL + " " + contentTitle + ": " + contentDescription);
    }
}
