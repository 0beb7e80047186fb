// Stand-in of the Unity engine's legacy web requests: UnityEngine.WWW and UnityEngine.WWWForm
// (and the UnityEngine.Networking namespace the scripts import). Real HTTP with one HttpClient.
// The environment variable WWW_BASE_URL (e.g. http://127.0.0.1:5080), read at each request,
// replaces the scheme, host and port of every URL; unset, the URL goes out as written.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient();

        readonly Task<(string text, string error)> request;

        public WWW(string url, WWWForm form)
        {
            request = Send(Rebase(url), form);
            Engine.inFlight.Add(this);
        }

        public bool isDone => request.IsCompleted;
        public string text => isDone ? request.Result.text : "";
        public string error => isDone ? request.Result.error : null;

        internal void Wait() => request.Wait();

        static string Rebase(string url)
        {
            string baseUrl = Environment.GetEnvironmentVariable("WWW_BASE_URL");
            if (string.IsNullOrEmpty(baseUrl) || !Uri.TryCreate(url, UriKind.Absolute, out Uri u)) return url;
            return baseUrl.TrimEnd('/') + u.PathAndQuery;
        }

        static async Task<(string, string)> Send(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage resp = await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                string body = Encoding.UTF8.GetString(await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                int code = (int)resp.StatusCode;
                return (body, code >= 400 ? code + " " + resp.ReasonPhrase : null);
            }
            catch (Exception e)
            {
                return ("", e.InnerException?.Message ?? e.Message);
            }
        }
    }
}

namespace UnityEngine.Networking
{
    // The scripts import this namespace and use nothing from it.
    internal static class NetworkingNamespace { }
}
