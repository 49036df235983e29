/*
 * Reads settings: logging is on only for the exact stored string "true", and the play count
 * defaults to "0".
 */
using UnityEngine;

public class ServerConfig {
    public static bool IsEnableLog()
    {
        return PlayerPrefs.GetString("ENABLE_LOG", "false") == "true";
    }

    public static string getPackageName()
    {
        return Application.identifier;
    }

    public static string played()
    {
        return PlayerPrefs.GetString("PLAYED", "0");
    }
}
