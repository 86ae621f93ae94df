// Stand-in for JsonFx.Json: hands on to System.Text.Json with public fields included.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace JsonFx.Json
{
    public static class JsonWriter
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        { IncludeFields = true, NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };
        public static string Serialize(object value) => JsonSerializer.Serialize(value, value.GetType(), Options);
    }
    public static class JsonReader
    {
        public static T Deserialize<T>(string value) => JsonSerializer.Deserialize<T>(value, JsonWriter.Options);
    }
}
