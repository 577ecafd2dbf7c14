// Stands in for UnityEngine.WWWForm: a multipart form sent by WWW.
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();

        public void AddBinaryData(string fieldName, byte[] contents)
        {
            files.Add(new KeyValuePair<string, byte[]>(fieldName, contents));
        }

        internal HttpContent ToContent()
        {
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, byte[]> file in files)
            {
                ByteArrayContent part = new ByteArrayContent(file.Value);
                part.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                content.Add(part, file.Key, file.Key + ".dat");
            }
            return content;
        }
    }
}
