// Stand-in for the translation service (translate.googleapis.com): reached as the HTTPS proxy, it answers the translate GET with the text it was sent, tagged with the target language; it does not translate.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace TranslateStandIn
{
    /// <summary>
    /// Listens on 127.0.0.1 as the client's HTTPS proxy (HTTPS_PROXY): takes the CONNECT, serves TLS
    /// for translate.googleapis.com with a certificate from its own authority, made at its start and
    /// written as PEM to the given file (the file that SSL_CERT_FILE names for the client), and
    /// answers GET /translate_a/single?sl=..&amp;tl=..&amp;q=.. in the service's reply shape, one segment
    /// holding "q (tl)".
    /// </summary>
    public class Server
    {
        private const string Host = "translate.googleapis.com";
        private readonly TcpListener _listener;
        private readonly X509Certificate2 _certificate;

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public Server(string caFile, int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            DateTimeOffset now = DateTimeOffset.UtcNow;
            ECDsa caKey = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var caRequest = new CertificateRequest("CN=Translate stand-in authority", caKey, HashAlgorithmName.SHA256);
            caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            caRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign, true));
            X509Certificate2 ca = caRequest.CreateSelfSigned(now.AddDays(-1), now.AddDays(30));
            File.WriteAllText(caFile, ca.ExportCertificatePem());

            ECDsa key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest("CN=" + Host, key, HashAlgorithmName.SHA256);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName(Host);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            _certificate = request.Create(ca, now.AddDays(-1), now.AddDays(29), Guid.NewGuid().ToByteArray()).CopyWithPrivateKey(key);
        }

        // Each connection is served on its own; Stop ends the accepting.
        public void Start()
        {
            _listener.Start();
            Task.Run(async () => { while (true) { TcpClient client = await _listener.AcceptTcpClientAsync(); _ = Task.Run(() => Serve(client)); } });
        }

        public void Stop()
        {
            _listener.Stop();
        }

        // The lines of a request up to the blank line; the first is the request line.
        private static string RequestLine(StreamReader reader)
        {
            string first = reader.ReadLine();
            for (string line = first; !string.IsNullOrEmpty(line); line = reader.ReadLine()) { }
            return first;
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    // The client sends nothing more until the CONNECT is answered, so this reader holds no TLS bytes.
                    Console.WriteLine(RequestLine(new StreamReader(stream, Encoding.ASCII)));
                    byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    stream.Write(established, 0, established.Length);
                    using (var tls = new SslStream(stream))
                    {
                        tls.AuthenticateAsServer(_certificate);
                        string get = RequestLine(new StreamReader(tls, Encoding.UTF8));
                        var query = HttpUtility.ParseQueryString(new Uri("https://" + Host + get.Split(' ')[1]).Query);
                        Console.WriteLine("translate " + query["sl"] + " -> " + query["tl"] + ": " + query["q"]);
                        byte[] body = Encoding.UTF8.GetBytes(Reply(query["q"] + " (" + query["tl"] + ")", query["q"], query["sl"]));
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=UTF-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                        tls.Write(head, 0, head.Length);
                        tls.Write(body, 0, body.Length);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("closing the connection: " + e.Message);
                }
            }
        }

        // The service's reply: the segments [text, source, ...], then the source language three times.
        private static string Reply(string text, string source, string language)
        {
            var options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            string lang = JsonSerializer.Serialize(language, options);
            return "[[[" + JsonSerializer.Serialize(text, options) + "," + JsonSerializer.Serialize(source, options) + ",null,null,1]],null," +
                lang + ",null,null,null,1,null,[[" + lang + "],null,[1],[" + lang + "]]]";
        }

        public static void Main(string[] args)
        {
            Server server = new Server(args[0], args.Length > 1 ? int.Parse(args[1]) : 20443);
            server.Start();
            Console.WriteLine("translation service stand-in: HTTPS proxy on 127.0.0.1:" + server.Port + ", authority in " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
