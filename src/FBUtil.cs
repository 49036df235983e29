/*
 * Forwards to the Facebook SDK: login with two read permissions, an app request that splits
 * comma-separated recipients, and a link share; a null recipient list or url passes on as null.
 */
using System;
using Facebook.Unity;

public class FBUtil {
    public static void Login()
    {
        FB.LogInWithReadPermissions(new[] { "public_profile", "user_friends" });
    }

    public static void RequestChallenge(string title, string des, string friends)
    {
        FB.AppRequest(des, friends?.Split(','), title: title);
    }

    public static void Share(string title, string des, string url)
    {
        FB.ShareLink(url == null ? null : new Uri(url), title, des);
    }
}
