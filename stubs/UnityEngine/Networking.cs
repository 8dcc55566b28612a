// Stand-in for WWW and UnityWebRequest: real HTTP GETs that can be yielded on until done. The
// setting HOST_MAP ("host=addr:port,..."; "*" for any host) points the host names the game's code
// names at a server on this machine.
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Http
    {
        static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        internal static string Map(string url)
        {
            var uri = new Uri(url);
            foreach (string entry in (Environment.GetEnvironmentVariable("HOST_MAP") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = entry.Split('=');
                if (kv.Length == 2 && (kv[0].Trim() == uri.Host || kv[0].Trim() == "*"))
                    return uri.Scheme + "://" + kv[1].Trim() + uri.PathAndQuery;
            }
            return url;
        }

        internal static Task<HttpResponseMessage> Get(string url)
        {
            // Every request is written to the log here, which Unity's WWW and UnityWebRequest do
            // not do.
            Debug.Log("HTTP GET " + url);
            return client.GetAsync(Map(url));
        }

        internal static T Placeholder<T>(string url) where T : Object, new()
        {
            return new T { name = new Uri(url).AbsolutePath.Split('/').Last() };
        }
    }

    public class WWW : CustomYieldInstruction
    {
        readonly string url;
        readonly Task<HttpResponseMessage> response;
        byte[] body;

        public WWW(string url)
        {
            this.url = url;
            response = Http.Get(url);
        }

        public override bool keepWaiting { get { return !response.IsCompleted; } }
        public bool isDone { get { return response.IsCompleted; } }

        public string error
        {
            get
            {
                if (!response.IsCompleted) return null;
                if (response.IsFaulted || response.IsCanceled) return response.Exception?.GetBaseException().Message ?? "cancelled";
                return response.Result.IsSuccessStatusCode ? null : ((int)response.Result.StatusCode).ToString();
            }
        }

        byte[] bytes
        {
            get
            {
                if (body == null && isDone && error == null) body = response.Result.Content.ReadAsByteArrayAsync().Result;
                return body ?? new byte[0];
            }
        }

        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        /// <summary>
        /// Unity decodes the downloaded image into this texture; this stub only returns an empty
        /// Texture2D named after the last path segment of the URL whenever the body is not empty.
        /// </summary>
        public Texture2D textureNonReadable { get { return bytes.Length > 0 ? Http.Placeholder<Texture2D>(url) : null; } }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        readonly string url;
        Task<HttpResponseMessage> response;

        UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public UnityWebRequestAsyncOperation Send()
        {
            response = Http.Get(url);
            return new UnityWebRequestAsyncOperation { doneCheck = () => isDone };
        }

        public bool isDone
        {
            get
            {
                if (response == null || !response.IsCompleted) return false;
                // downloadHandler.text is filled only when isDone is read after the response
                // completes, and stays null until then, whereas in Unity it is simply available
                // once the request is done.
                if (downloadHandler.text == null && !isError) downloadHandler.text = response.Result.Content.ReadAsStringAsync().Result;
                return true;
            }
        }

        public bool isError { get { return response != null && response.IsCompleted && (response.IsFaulted || response.IsCanceled); } }

        public string error { get { return isError ? response.Exception?.GetBaseException().Message ?? "cancelled" : null; } }

        public long responseCode { get { return isDone && !isError ? (long)response.Result.StatusCode : 0; } }

        public void Dispose() { if (response != null && response.IsCompletedSuccessfully) response.Result.Dispose(); }
    }
}
