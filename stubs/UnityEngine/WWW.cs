// Stands in for UnityEngine.WWW: real HTTP through HttpClient (GET, POST of bytes, multipart form); a coroutine may wait on it.
// HTTPS trusts the machine's roots and, as a device would a real server's, the game server stand-in's certificate.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient(new SocketsHttpHandler
        {
            SslOptions = new SslClientAuthenticationOptions { RemoteCertificateValidationCallback = Validate }
        });

        internal readonly Task task;
        private byte[] body;
        private string failure;

        public WWW(string url)
        {
            task = Send(new HttpRequestMessage(HttpMethod.Get, url));
        }

        public WWW(string url, WWWForm form)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = form.ToContent();
            task = Send(request);
        }

        public WWW(string url, byte[] postData)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = new ByteArrayContent(postData);
            request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            task = Send(request);
        }

        private Task Send(HttpRequestMessage request)
        {
            EngineHost.pendingRequests.Add(this);
            return Fetch(request);
        }

        private async Task Fetch(HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    byte[] content = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (response.IsSuccessStatusCode)
                        body = content;
                    else
                        failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        // the PEM file named by env D2_SERVER_CERT, else gameserver.pem in persistentDataPath, is one more trusted root
        private static bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors == SslPolicyErrors.None)
                return true;
            string file = Environment.GetEnvironmentVariable("D2_SERVER_CERT") ?? Path.Combine(Application.persistentDataPath, "gameserver.pem");
            if (errors != SslPolicyErrors.RemoteCertificateChainErrors || !File.Exists(file))
                return false;
            using (X509Chain own = new X509Chain())
            {
                own.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
                own.ChainPolicy.CustomTrustStore.ImportFromPemFile(file);
                own.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                return own.Build(new X509Certificate2(certificate));
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone && body != null ? body : new byte[0]; } }
        public int size { get { return bytes.Length; } }
    }
}
