// Stand-in for fastJSON's JSON class: hands on to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace fastJSON
{
    public static class JSON
    {
        public static string ToJSON(object obj, JSONParameters param)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), Options(param));
        }

        public static T ToObject<T>(string json, JSONParameters param)
        {
            return JsonSerializer.Deserialize<T>(json, Options(param));
        }

        private static JsonSerializerOptions withNulls = new JsonSerializerOptions { IncludeFields = true };
        private static JsonSerializerOptions withoutNulls = new JsonSerializerOptions { IncludeFields = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull };

        /// <summary>
        /// Reads only SerializeNullValues; UseExtensions is ignored, so no $type data is written as
        /// fastJSON would.
        /// </summary>
        private static JsonSerializerOptions Options(JSONParameters param)
        {
            return param.SerializeNullValues ? withNulls : withoutNulls;
        }
    }
}
