/*
 * Wraps LitJson's JsonMapper to parse JSON text or a StreamReader into a dictionary, a list or a
 * requested type, and to serialize objects back to text. A JsonException is caught and reported
 * through the static ErrorEvent instead of being thrown. On such a failure the caller gets null,
 * default(T) or an empty string. The static constructor registers float hooks before any member
 * runs, so floats are written as doubles and JSON doubles can be read into float fields.
 */
using System;
using System.Collections;
using System.IO;
using LitJson;
using UnityEngine;
using System.Collections.Generic;

public class JSON : IJSON
{
    /// <summary>
    /// Created on the first read of Instance and returned on every later read.
    /// </summary>
    private static JSON instance = null;
    private static bool regiestered = false;
    private static JSONErrorEventHandler cb;
    public static event JSONErrorEventHandler ErrorEvent;

    public static IJSON Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new JSON();
            }

            return instance;
        }
    }

    static JSON()
    {
        // This empty handler means ErrorEvent is non-null from the start, so raising it needs no
        // listener.
        ErrorEvent += (a, b, c) => { };

        if (!regiestered)
        {
            regiestered = true;
            JsonMapper.RegisterExporter<float>(FloatExporter);
            JsonMapper.RegisterImporter<double, float>(FloatImporter);
        }
    }

    public static IDictionary GetDictionaryForJson(string json)
    {
        IDictionary resultDict = null;

        try
        {
            // Only a JsonException is caught here; any other exception still reaches the caller.
            // After a caught failure the method returns null.
            resultDict = JsonMapper.ToObject<Dictionary<string, object>>(json);
        }
        catch(JsonException exception)
        {
            OnErrorEvent(EventArgs.Empty, exception.ToString());
        }

        return resultDict;
    }

    public static IDictionary GetDictionaryForJson(StreamReader reader)
    {
        IDictionary resultDict = null;

        try
        {
            resultDict = JsonMapper.ToObject<Dictionary<string, object>>(reader);
        }
        catch (JsonException exception)
        {
            OnErrorEvent(EventArgs.Empty, exception.ToString());
        }

        return resultDict;
    }

    public static IList GetListForJson(string json)
    {
        IList list = null;

        try
        {
            list = JsonMapper.ToObject<List<object>>(json);
        }
        catch (JsonException exception)
        {
            OnErrorEvent(EventArgs.Empty, exception.ToString());
        }

        return list;
    }

    public static IList GetListForJson(StreamReader reader)
    {
        IList list = null;

        try
        {
            list = JsonMapper.ToObject<List<object>>(reader);
        }
        catch (JsonException exception)
        {
            OnErrorEvent(EventArgs.Empty, exception.ToString());
        }

        return list;
    }

    public static T GetTemplatedTypeForJson<T>(string json)
    {
        // For value types, a failed parse returns the default value, such as 0 for int, which
        // looks the same as a parsed 0.
        T resultType = default(T);

        try
        {
            resultType = JsonMapper.ToObject<T>(json);
        }
        catch (JsonException exception)
        {
            OnErrorEvent(EventArgs.Empty, exception.ToString());
        }

        return resultType;
    }

    public static T GetTemplatedTypeForJson<T>(StreamReader reader)
    {
        T resultType = default(T);

        try
        {
            resultType = JsonMapper.ToObject<T>(reader);
        }
        catch (JsonException exception)
        {
            OnErrorEvent(EventArgs.Empty, exception.ToString());
        }

        return resultType;
    }

    public static void FloatExporter(float value, JsonWriter writer)
    {
        // Widening float to double is exact, so the written number is the float's own binary
        // value; for 0.1f that is slightly more than 0.1.
        writer.Write((double)value);
    }

    public static float FloatImporter(double value)
    {
        // Narrowing keeps about 7 significant digits, and a double beyond float range becomes
        // infinity.
        return (float)value;
    }

    public string SerializeToJson(object data, bool usePrintableFormatting = false)
    {
        // This value is returned if ToJson throws a JsonException.
        string serializedData = string.Empty;

        JsonWriter writer = new JsonWriter();
        writer.PrettyPrint = usePrintableFormatting;

        try
        {
            JsonMapper.ToJson(data, writer);
            serializedData = writer.ToString();
        }
        catch (JsonException exception)
        {
            OnErrorEvent(EventArgs.Empty, exception.ToString());
        }

        return serializedData;
    }

    public object DeserializeFromJson(string jsonstring)
    {
        // Always parses into a dictionary; it returns null after a reported JsonException.
        return GetDictionaryForJson(jsonstring);
    }

    public T DeserializeFromJson<T>(string jsonstring)
    {
        return GetTemplatedTypeForJson<T>(jsonstring);
    }

    private static void OnErrorEvent(EventArgs eventArgs, string errorMessage)
    {
        if (ErrorEvent != null)
        {
            // The sender is null, and every caller in this class passes EventArgs.Empty.
            ErrorEvent(null, eventArgs, errorMessage);
        }
    }
}
