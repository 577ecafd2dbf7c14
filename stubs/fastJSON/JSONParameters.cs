// Stand-in for fastJSON's JSONParameters: the settings JSON hands on to System.Text.Json.
namespace fastJSON
{
    public sealed class JSONParameters
    {
        public bool UseExtensions;
        public bool SerializeNullValues = true;
    }
}
