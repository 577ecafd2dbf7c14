// Stand-in for fastJSON's JSONParameters: the settings JSON hands on to System.Text.Json.
using System;

namespace fastJSON
{
    public sealed class JSONParameters
    {
        public bool UseExtensions;
        public bool SerializeNullValues = true;
    }
}
