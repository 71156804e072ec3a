// Stand-in for the Unity engine's UnityEngine.Networking web requests: real HTTP through HttpClient, completed on the frame loop (not the real engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbDELETE = "DELETE";
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        Dictionary<string, string> responseHeaders = new Dictionary<string, string>();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        UnityWebRequestAsyncOperation operation;
        internal Task<Response> task;

        internal class Response { public long code; public byte[] body; public string error; public Result result; public Dictionary<string, string> headers = new Dictionary<string, string>(); }

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public int timeout { get; set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public float downloadProgress => isDone ? 1f : 0f;
        public ulong downloadedBytes { get; private set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Post(string uri, string postData) => Post(uri, postData, "application/x-www-form-urlencoded");
        public static UnityWebRequest Post(string uri, string postData, string contentType) =>
            new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = contentType });

        public void SetRequestHeader(string name, string value) => requestHeaders[name] = value;
        public string GetRequestHeader(string name) => requestHeaders.TryGetValue(name, out var v) ? v : null;
        public string GetResponseHeader(string name) => responseHeaders.FirstOrDefault(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Value;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be changed");
            var body = uploadHandler?.data;
            var contentType = requestHeaders.TryGetValue("Content-Type", out var ct) ? ct : uploadHandler?.contentType;
            var headers = requestHeaders.ToList();
            if (timeout > 0) cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            task = Task.Run(() => Perform(url, method, body, contentType, headers, cancel.Token));
            operation = new UnityWebRequestAsyncOperation(this);
            return operation;
        }

        static async Task<Response> Perform(string url, string method, byte[] body, string contentType, List<KeyValuePair<string, string>> headers, CancellationToken token)
        {
            var r = new Response();
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile)
                {
                    if (!File.Exists(uri.LocalPath)) return Fail(r, Result.ConnectionError, "Cannot connect to destination host");
                    r.body = await File.ReadAllBytesAsync(uri.LocalPath, token);
                    r.code = 200;
                    r.result = Result.Success;
                    return r;
                }
                using var msg = new HttpRequestMessage(new HttpMethod(method), uri);
                if (body != null)
                {
                    msg.Content = new ByteArrayContent(body);
                    if (contentType != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                foreach (var h in headers)
                    if (!string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using var resp = await client.SendAsync(msg, token);
                r.code = (long)resp.StatusCode;
                r.body = await resp.Content.ReadAsByteArrayAsync(token);
                foreach (var h in resp.Headers.Concat(resp.Content.Headers)) r.headers[h.Key] = string.Join(", ", h.Value);
                if (r.code >= 400) return Fail(r, Result.ProtocolError, $"HTTP/1.1 {r.code} {resp.ReasonPhrase}");
                r.result = Result.Success;
            }
            catch (OperationCanceledException) { Fail(r, Result.ConnectionError, token.IsCancellationRequested ? "Request timeout" : "Request aborted"); }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is UriFormatException || e is UnauthorizedAccessException)
            {
                Fail(r, Result.ConnectionError, e is UriFormatException ? "Malformed URL" : "Cannot connect to destination host");
            }
            return r;
        }

        static Response Fail(Response r, Result result, string error) { r.result = result; r.error = error; return r; }

        internal void Finish()
        {
            if (isDone) return;
            var r = task.Status == TaskStatus.RanToCompletion ? task.Result : Fail(new Response(), Result.ConnectionError, "Request aborted");
            responseCode = r.code;
            responseHeaders = r.headers;
            error = r.error;
            result = r.result;
            downloadedBytes = (ulong)(r.body?.Length ?? 0);
            if (r.body != null && downloadHandler != null)
            {
                try { downloadHandler.Receive(r.body); }
                catch (Exception e) { result = Result.DataProcessingError; error = e.Message; }
            }
            isDone = true;
        }

        public void Abort() => cancel.Cancel();

        public void Dispose()
        {
            if (!isDone) cancel.Cancel();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; }
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) : base(false) { webRequest = request; }
        public override float progress => webRequest.downloadProgress;

        internal override bool Poll()
        {
            var t = webRequest.task;
            if (!t.IsCompleted) t.Wait(TimeSpan.FromSeconds(webRequest.timeout > 0 ? webRequest.timeout + 1 : 30));
            if (!t.IsCompleted) return false;
            webRequest.Finish();
            return true;
        }
    }

    public abstract class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public float progress => 1f;
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; contentType = "application/octet-stream"; }
    }

    public abstract class DownloadHandler : IDisposable
    {
        protected byte[] bytes;
        public virtual byte[] data => bytes;
        public virtual string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
        public bool isDone { get; private set; }
        public string error { get; protected set; }
        internal virtual void Receive(byte[] body) { bytes = body; isDone = true; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler?.text;
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;
        readonly bool append;
        public bool removeFileOnAbort { get; set; }
        public DownloadHandlerFile(string path) : this(path, false) { }
        public DownloadHandlerFile(string path, bool append) { this.path = path; this.append = append; }
        public override byte[] data => null;
        public override string text => null;
        internal override void Receive(byte[] body)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            using (var f = new FileStream(path, append ? FileMode.Append : FileMode.Create)) f.Write(body, 0, body.Length);
            base.Receive(null);
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }
        public DownloadHandlerTexture() { }
        public DownloadHandlerTexture(bool readable) { }
        internal override void Receive(byte[] body)
        {
            base.Receive(body);
            texture = new Texture2D(2, 2);
            texture.LoadImage(body);
        }
        public static Texture2D GetContent(UnityWebRequest www)
        {
            if (!(www.downloadHandler is DownloadHandlerTexture h)) throw new InvalidOperationException("The web request has no DownloadHandlerTexture");
            return h.texture;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => GetTexture(uri, false);
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) => new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(!nonReadable), null);
    }
}
