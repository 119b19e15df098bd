    /// <summary>
    /// Converts objects to JSON text and back, either untyped or typed as T.
    /// </summary>
    public interface IJSON
    {
        string SerializeToJson(object data, bool usePrintableFormatting = false);
        object DeserializeFromJson(string jsonString);
        T DeserializeFromJson<T>(string jsonString);
    }
