using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Usage: AppEventLogger.SendAppEventGeneric("MYCUSTOMEVENT");
// http://docs.unity3d.com/ScriptReference/WWW.html

public class AppEventLogger : MonoBehaviour
{
    /// <summary>
    /// Hidden host object whose only job is to run the request coroutines.
    /// </summary>
    private static AppEventLogger ael;

    public static void SendAppEventGeneric(string eventName)
    {
        SendAppEvent(eventName, "impulse1");
    }

    private static void SendAppEvent(string eventName, string gameID)
    {
        // Recreated if missing or destroyed, and kept across scene loads so a running request
        // coroutine is not stopped by a scene change.
        if (null == ael || !ael)
        {
            ael = new UnityEngine.GameObject("AppEventLogger").AddComponent<AppEventLogger>();
            DontDestroyOnLoad(ael.gameObject);
        }

        // create a dictionary of the post fields. Note WWWForm is not used!
        Dictionary<string, string> postHeader = new Dictionary<string, string>();
        postHeader["gameid"] = gameID;
        // Example platform field: "Android(1920x1080)".
        postHeader["platform"] = string.Format("{0}({1}x{2})", Application.platform.ToString(), Screen.width, Screen.height);
        postHeader["builddate"] = BuildDate.s_BuildDate;
        // Every event carries the device's unique identifier as userid.
        postHeader["userid"] = SystemInfo.deviceUniqueIdentifier;
        postHeader["appevent"] = eventName;

        // Fire-and-forget: the caller gets no result and failures are not retried.
        POST("https://events.example/logevent", postHeader);
    }

    private static WWW POST(string url, Dictionary<string, string> post)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            // simple on-field-name => field-value mapping from the dictionary; can do much more complex things here.
            form.AddField(post_arg.Key, post_arg.Value);
        }

        // Creating the WWW starts the request; the coroutine only waits for it to finish.
        WWW www = new WWW(url, form);    // this is an I/O call to asynchronous hosts. don't bother reading the returned data.

        // MonoBehaviour is needed for this "routine" and it must not be "disabled".
        ael.StartCoroutine(WaitForRequest(www));
        
        return www;
    }

    private static IEnumerator WaitForRequest(WWW www)
    {
        // Yielding a WWW resumes once the request has completed, whether it succeeded or failed.
        yield return www;

        // log the result only when running in the Unity editor
        if (Application.isEditor)
        {
            if (www.error == null)
            {
                UnityEngine.Debug.Log("WWW Ok!: " + www.text);
            }
            else
            {
                UnityEngine.Debug.Log("WWW Error: " + www.error);
            }
        }
    }
}
