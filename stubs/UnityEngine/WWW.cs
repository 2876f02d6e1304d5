// Stand-in for the Unity engine: WWW and WWWForm do real HTTP through HttpClient; a coroutine that yields a WWW waits until it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// A WWW starts its GET, or its POST of raw bytes or form fields, when built; isDone, error,
    /// bytes and text read that request's outcome.
    /// </summary>
    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> task;

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData)) { }
        public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }
        WWW(string url, HttpContent post) { this.url = url; task = Fetch(url, post); }

        static async Task<byte[]> Fetch(string url, HttpContent post)
        {
            using (HttpResponseMessage reply = post == null ? await client.GetAsync(url) : await client.PostAsync(url, post))
            {
                if (!reply.IsSuccessStatusCode) throw new HttpRequestException((int)reply.StatusCode + " " + reply.ReasonPhrase);
                return await reply.Content.ReadAsByteArrayAsync();
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        public string error
        {
            get { return !task.IsCompleted || task.Status == TaskStatus.RanToCompletion ? null : task.Exception.GetBaseException().Message; }
        }
        public byte[] bytes { get { return task.Status == TaskStatus.RanToCompletion ? task.Result : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public void Dispose() { }

        /// <summary>
        /// Spaces become %20 here; Unity's EscapeURL writes them as +.
        /// </summary>
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }
}
