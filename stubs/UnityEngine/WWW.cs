// Stand-in for the Unity engine: WWW (reads file:// paths and loopback http; other hosts fail).
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        byte[] data = new byte[0];
        volatile bool done;
        string errorText;

        public WWW(string url)
        {
            this.url = url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) { Read(url); return; }
            if (uri.IsFile) { Read(uri.LocalPath); return; }
            if ((uri.Scheme == "http" || uri.Scheme == "https") && IsLoopback(uri.Host))
            {
                Task.Run(async () =>
                {
                    try
                    {
                        var resp = await http.GetAsync(uri);
                        data = await resp.Content.ReadAsByteArrayAsync();
                        if (!resp.IsSuccessStatusCode) errorText = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                    catch (Exception e) { errorText = e.Message; }
                    done = true;
                });
                return;
            }
            // Any host other than loopback fails at once here, while Unity's WWW fetches it over
            // the network.
            errorText = "Cannot resolve destination host";
            done = true;
        }

        static bool IsLoopback(string host)
        {
            IPAddress ip;
            return host == "localhost" || IPAddress.TryParse(host, out ip) && IPAddress.IsLoopback(ip);
        }

        void Read(string path)
        {
            if (File.Exists(path)) data = File.ReadAllBytes(path);
            else errorText = "Couldn't open file " + path;
            done = true;
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        /// <summary>
        /// Only 0 or 1 here, while Unity's WWW reports partial download progress.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        public string error { get { return done ? errorText : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public AssetBundle assetBundle { get { return done && errorText == null ? AssetBundle.FromBytes(data, url) : null; } }
        public override bool keepWaiting { get { return !done; } }
        /// <summary>
        /// Empty here, while Unity's WWW aborts the request.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return s == null ? null : WebUtility.UrlEncode(s); }
    }
}
