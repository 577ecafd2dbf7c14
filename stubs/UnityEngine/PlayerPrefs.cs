using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue) { throw new System.NotImplementedException(); }
        public static void SetInt(string key, int value) { throw new System.NotImplementedException(); }
        public static float GetFloat(string key, float defaultValue) { throw new System.NotImplementedException(); }
        public static void SetFloat(string key, float value) { throw new System.NotImplementedException(); }
        public static string GetString(string key) { throw new System.NotImplementedException(); }
        public static string GetString(string key, string defaultValue) { throw new System.NotImplementedException(); }
        public static void SetString(string key, string value) { throw new System.NotImplementedException(); }
    }
}
