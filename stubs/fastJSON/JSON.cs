// Stand-in for fastJSON's JSON class: hands on to System.Text.Json.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace fastJSON
{
    public static class JSON
    {
        public static string ToJSON(object obj, JSONParameters param)
        {
            return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), Options(param));
        }

        public static T ToObject<T>(string json, JSONParameters param)
        {
            return JsonSerializer.Deserialize<T>(json, Options(param));
        }

        private static JsonSerializerOptions withNulls;
        private static JsonSerializerOptions withoutNulls;

        private static JsonSerializerOptions Options(JSONParameters param)
        {
            if (param != null && !param.SerializeNullValues)
            {
                if (withoutNulls == null)
                {
                    withoutNulls = new JsonSerializerOptions { IncludeFields = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull };
                }
                return withoutNulls;
            }
            if (withNulls == null)
            {
                withNulls = new JsonSerializerOptions { IncludeFields = true };
            }
            return withNulls;
        }
    }
}
