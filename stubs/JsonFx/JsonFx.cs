// Stand-in for JsonFx.Json: JsonWriter.Serialize and JsonReader.Deserialize as the game calls them,
// handing on to LitJson (the real package).
using LitJson;

namespace JsonFx.Json
{
    public class JsonReader
    {
        readonly string input;
        public JsonReader(string input) { this.input = input; }
        public T Deserialize<T>() { return JsonMapper.ToObject<T>(input); }
    }

    public class JsonWriter
    {
        public static string Serialize(object value) { return JsonMapper.ToJson(value); }
    }
}
