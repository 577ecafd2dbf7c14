using System;

namespace fastJSON
{
    public sealed class JSONParameters
    {
        public bool UseExtensions;
        public bool SerializeNullValues;
    }
}
