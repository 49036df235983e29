// Stand-in for the Unity engine; Engine.Frame calls Start and steps coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public static T FindObjectOfType<T>()
    {
        // Returns inactive objects too, unlike Unity, which skips them.
        return Engine.Scene.OfType<T>().FirstOrDefault();
    }
}

public class GameObject : Object {
    internal List<Component> components = new();
    public bool activeSelf = true;

    /// <summary>
    /// Ignores the name, which Unity stores on the object.
    /// </summary>
    public GameObject(string name)
    {
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.Scene.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T GetComponentInChildren<T>()
    {
        // Searches only this object, unlike Unity, which also searches its children.
        return GetComponent<T>();
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }
}

public class Component : Object {
    public GameObject gameObject;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component {
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        Engine.Routines.Add(routine);
    }
}

public class RectTransform : Component {
}

public class Sprite : Object {
}

public class WaitForSecondsRealtime {
    internal DateTime end;

    public WaitForSecondsRealtime(float time)
    {
        end = DateTime.Now.AddSeconds(time);
    }
}

public static class Debug {
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }

    public static void LogError(object message)
    {
        Console.WriteLine(message);
    }
}

public static class PlayerPrefs {
    static Dictionary<string, string> values = new();

    public static string GetString(string key, string defaultValue)
    {
        return values.GetValueOrDefault(key, defaultValue);
    }

    public static void SetString(string key, string value)
    {
        values[key] = value;
    }
}

public static class Application {
    public static string productName = "Game";
    public static string identifier = "com.example.game";

    public static void OpenURL(string url)
    {
        Debug.Log("OpenURL " + url);
    }
}

public static class Screen {
    public static int width = 1080, height = 1920;
}

public static class Engine {
    public static List<Component> Scene = new();
    internal static List<IEnumerator> Routines = new();

    public static void Frame()
    {
        foreach (var behaviour in Scene.OfType<MonoBehaviour>().Where(b => b.gameObject.activeSelf && !b.started).ToArray())
        {
            behaviour.started = true;
            // Finds only a non-public Start; Unity also calls a public one.
            behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
        foreach (var routine in Routines.ToArray())
        {
            if (routine.Current is WaitForSecondsRealtime wait) SpinWait.SpinUntil(() => wait.end <= DateTime.Now);
            if (!routine.MoveNext()) Routines.Remove(routine);
        }
    }
}
