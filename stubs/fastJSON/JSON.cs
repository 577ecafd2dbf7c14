using System;

namespace fastJSON
{
    public static class JSON
    {
        public static string ToJSON(object obj, JSONParameters param) { throw new System.NotImplementedException(); }
        public static T ToObject<T>(string json, JSONParameters param) { throw new System.NotImplementedException(); }
    }
}
