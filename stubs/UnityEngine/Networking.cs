// Stand-in for Unity's WWW and UnityWebRequest: real HTTP requests, made at once when sent, with UNITY_HOSTS pointing a named host at this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Http
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };

        /// <summary>UNITY_HOSTS, "host=host:port,...", points a host that the code names elsewhere.</summary>
        static string Redirect(string url)
        {
            Uri uri = new Uri(url);
            string hosts = Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? "";
            foreach (string pair in hosts.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=', 2);
                if (parts.Length == 2 && parts[0].Trim() == uri.Host)
                    return uri.Scheme + "://" + parts[1].Trim() + uri.PathAndQuery;
            }
            return url;
        }

        /// <summary>
        /// Fetches the url; on a network failure error is Unity's text for it, and an HTTP status
        /// of 400 or more gives its reason phrase.
        /// </summary>
        internal static byte[] Get(string url, out long status, out string reason, out string error)
        {
            status = 0;
            reason = null;
            error = null;
            try
            {
                using (HttpResponseMessage response = client.GetAsync(Redirect(url)).GetAwaiter().GetResult())
                {
                    status = (long)response.StatusCode;
                    reason = response.ReasonPhrase;
                    return response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
            }
            catch (TaskCanceledException)
            {
                error = "Request timeout";
            }
            catch (HttpRequestException e)
            {
                error = e.InnerException is SocketException s && s.SocketErrorCode == SocketError.HostNotFound
                    ? "Cannot resolve destination host" : "Cannot connect to destination host";
            }
            return new byte[0];
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly byte[] body;

        public string error { get; private set; }

        public override bool keepWaiting { get { return false; } }

        /// <summary>
        /// Downloads in the constructor and blocks until it finishes, so keepWaiting is false from
        /// the start; Unity's WWW returns at once and completes the download over later frames.
        /// </summary>
        public WWW(string url)
        {
            body = Http.Get(url, out long status, out string reason, out string e);
            error = e ?? (status >= 400 ? status + " " + reason : null);
        }

        /// <summary>Sizes the texture from the PNG received; a failed download leaves it as it was.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            // Only the width and height fields of the header are read; unlike Unity, no pixels are
            // decoded into the texture.
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (error != null || body.Length < 24) return;
            for (int i = 0; i < png.Length; i++) if (body[i] != png[i]) return;
            texture.width = BigEndian(body, 16);
            texture.height = BigEndian(body, 20);
        }

        static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }

        public string text { get { return data == null ? null : Encoding.UTF8.GetString(data); } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        readonly string url;

        public DownloadHandler downloadHandler { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        /// <summary>
        /// Blocks until the response is in and returns an operation that is already done, unlike
        /// Unity, which sends the request in the background.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            byte[] body = Http.Get(url, out long status, out string reason, out string e);
            isNetworkError = e != null;
            isHttpError = !isNetworkError && status >= 400;
            error = isHttpError ? "HTTP/1.1 " + status + " " + reason : e;
            downloadHandler = new DownloadHandler { data = body };
            return new UnityWebRequestAsyncOperation { isDone = true };
        }

        public void Dispose() { }
    }
}
