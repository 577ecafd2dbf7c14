// Stand-in for the game's online server: HTTPS on the API port. Each connection's TLS is ended here with a
// certificate made at start (its PEM written to CertificateFile for the clients to trust) and the plain
// HTTP is handed on to the server's HttpListener on a port of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

public class TlsFront : IDisposable
{
    // env D2_SERVER_CERT, else gameserver.pem in the game's data folder (where the engine stand-in's WWW looks too)
    public static string CertificateFile
    {
        get
        {
            return Environment.GetEnvironmentVariable("D2_SERVER_CERT")
                ?? Path.Combine(UnityEngine.Application.persistentDataPath, "gameserver.pem");
        }
    }

    private TcpListener listener;
    private X509Certificate2 certificate;
    private IPAddress address;
    private int innerPort;
    private string host;
    // the open connections, closed when the server stops
    private List<TcpClient> clients = new List<TcpClient>();

    public TlsFront(string host, int port, int innerPort)
    {
        this.host = host;
        address = Dns.GetHostAddresses(host)[0];
        this.innerPort = innerPort;
        certificate = CreateCertificate(host);
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(CertificateFile)));
        File.WriteAllText(CertificateFile, certificate.ExportCertificatePem());
        listener = new TcpListener(address, port);
    }

    // a free port on the host, for the plain listener behind
    public static int FreePort(string host)
    {
        TcpListener probe = new TcpListener(Dns.GetHostAddresses(host)[0], 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public void Start()
    {
        listener.Start();
        Thread thread = new Thread(Accept);
        thread.IsBackground = true;
        thread.Start();
        // one handshake with itself, so that the game's first request isn't kept waiting while TLS warms up
        using (TcpClient warm = new TcpClient())
        {
            warm.Connect(address, ((IPEndPoint)listener.LocalEndpoint).Port);
            using (SslStream tls = new SslStream(warm.GetStream(), false,
                delegate(object sender, X509Certificate peer, X509Chain chain, SslPolicyErrors errors) { return certificate.Equals(peer); }))
            {
                tls.AuthenticateAsClient(host);
            }
        }
    }

    public void Dispose()
    {
        listener.Stop();
        lock (clients)
        {
            foreach (TcpClient client in clients)
            {
                client.Close();
            }
            clients.Clear();
        }
    }

    private void Accept()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            lock (clients)
            {
                clients.Add(client);
            }
            Task.Run(() => HandOn(client));
        }
    }

    private async Task HandOn(TcpClient client)
    {
        using (client)
        using (SslStream tls = new SslStream(client.GetStream()))
        using (TcpClient inner = new TcpClient())
        {
            try
            {
                await tls.AuthenticateAsServerAsync(certificate);
                await inner.ConnectAsync(address, innerPort);
                client.NoDelay = inner.NoDelay = true;
                NetworkStream plain = inner.GetStream();
                await Task.WhenAny(tls.CopyToAsync(plain), plain.CopyToAsync(tls));
            }
            catch (Exception e)
            {
                Console.WriteLine("GameServer: TLS " + e.Message);
            }
            lock (clients)
            {
                clients.Remove(client);
            }
        }
    }

    // self-signed, for the host's name or address
    private static X509Certificate2 CreateCertificate(string host)
    {
        using (RSA key = RSA.Create(2048))
        {
            CertificateRequest request = new CertificateRequest("CN=" + host, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
            IPAddress ip;
            if (IPAddress.TryParse(host, out ip))
            {
                names.AddIpAddress(ip);
            }
            else
            {
                names.AddDnsName(host);
            }
            request.CertificateExtensions.Add(names.Build());
            return request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
        }
    }
}
