using LitJson;

/// <summary>
/// Checks text read back from a save file before it is mapped to the game's data.
/// </summary>
public static class JsonSplit
{
    /// <summary>
    /// True when the whole text is one well-formed JSON value.
    /// </summary>
    public static bool IsJson(string json)
    {
        try
        {
            JsonMapper.ToObject(json);
            return true;
        }
        catch (JsonException)
        {
            return false;
        }
    }
}
