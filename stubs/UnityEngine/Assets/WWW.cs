// Stand-in for the Unity engine: WWW, HTTP GET/POST and file:// reads through .NET, running in the background.
// A coroutine that yields a WWW waits until it is done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable, IStandInAwaitable
    {
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        volatile bool m_done;
        volatile string m_error;
        byte[] m_bytes = new byte[0];
        long m_expected = -1;
        long m_received;
        Dictionary<string, string> m_response_headers = new Dictionary<string, string>();
        bool m_disposed;

        public WWW(string url) { Begin(url, null, null); }

        public bool isDone { get { return m_done; } }
        bool IStandInAwaitable.standin_done { get { return m_done; } }
        public string error { get { return m_done ? m_error : null; } }
        public string text
        {
            get
            {
                if (!m_done) return "";
                byte[] b = m_bytes;
                int start = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, start, b.Length - start);
            }
        }
        public float progress
        {
            get
            {
                if (m_done) return 1f;
                long exp = Interlocked.Read(ref m_expected);
                return exp > 0 ? Mathf.Clamp01((float)Interlocked.Read(ref m_received) / exp) : 0f;
            }
        }
        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                if (m_done && m_error == null) t.LoadImage(m_bytes);
                return t;
            }
        }

        void Begin(string url, byte[] postData, Dictionary<string, string> headers)
        {
            Task.Run(() => Run(url, postData, headers));
        }

        async Task Run(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (url == null) throw new ArgumentNullException("url");
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = url.Substring(url.IndexOf("file://", StringComparison.OrdinalIgnoreCase) + 7);
                    path = Uri.UnescapeDataString(path);
                    if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
                    if (!File.Exists(path)) { m_error = "Couldn't open file " + path; return; }
                    byte[] data = await File.ReadAllBytesAsync(path, m_cancel.Token);
                    Interlocked.Exchange(ref m_expected, data.Length);
                    Interlocked.Exchange(ref m_received, data.Length);
                    m_bytes = data;
                    return;
                }
                HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (req.Headers.TryAddWithoutValidation(h.Key, h.Value)) continue;
                        if (req.Content != null)
                        {
                            req.Content.Headers.Remove(h.Key);
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                using (HttpResponseMessage resp = await s_client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, m_cancel.Token))
                {
                    Dictionary<string, string> rh = new Dictionary<string, string>();
                    rh["STATUS"] = "HTTP/" + resp.Version + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    m_response_headers = rh;
                    if (resp.Content.Headers.ContentLength.HasValue) Interlocked.Exchange(ref m_expected, resp.Content.Headers.ContentLength.Value);
                    MemoryStream ms = new MemoryStream();
                    using (Stream s = await resp.Content.ReadAsStreamAsync(m_cancel.Token))
                    {
                        byte[] buf = new byte[16384];
                        int n;
                        while ((n = await s.ReadAsync(buf, 0, buf.Length, m_cancel.Token)) > 0)
                        {
                            ms.Write(buf, 0, n);
                            Interlocked.Add(ref m_received, n);
                        }
                    }
                    m_bytes = ms.ToArray();
                    if ((int)resp.StatusCode >= 400) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (OperationCanceledException) { m_error = m_disposed ? "aborted" : "Request timeout"; }
            catch (HttpRequestException e) { m_error = e.InnerException != null ? e.InnerException.Message : e.Message; }
            catch (Exception e) { m_error = e.Message; }
            finally { m_done = true; }
        }

        public void Dispose()
        {
            if (m_disposed) return;
            m_disposed = true;
            if (!m_done) m_cancel.Cancel();
        }

        // ---- URL escaping ----
        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(((int)b).ToString("x2"));
            }
            return sb.ToString();
        }
        public static string UnEscapeURL(string s) { return UnEscapeURL(s, Encoding.UTF8); }
        // decodes %XX bytes in the given encoding, %uXXXX UTF-16 units and '+' as space
        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            StringBuilder sb = new StringBuilder();
            List<byte> pending = new List<byte>();
            Action flush = () => { if (pending.Count > 0) { sb.Append(e.GetString(pending.ToArray())); pending.Clear(); } };
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '%' && i + 5 < s.Length && (s[i + 1] == 'u' || s[i + 1] == 'U') && IsHex(s, i + 2, 4))
                {
                    flush();
                    sb.Append((char)Convert.ToInt32(s.Substring(i + 2, 4), 16));
                    i += 5;
                }
                else if (c == '%' && IsHex(s, i + 1, 2))
                {
                    pending.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    flush();
                    sb.Append(c == '+' ? ' ' : c);
                }
            }
            flush();
            return sb.ToString();
        }
        static bool IsHex(string s, int start, int count)
        {
            if (start + count > s.Length) return false;
            for (int i = start; i < start + count; i++) if (!Uri.IsHexDigit(s[i])) return false;
            return true;
        }
    }

    // a form sent as application/x-www-form-urlencoded
    public class WWWForm
    {
        readonly List<string> m_names = new List<string>();
        readonly List<string> m_values = new List<string>();

        public void AddField(string fieldName, string value) { m_names.Add(fieldName); m_values.Add(value ?? ""); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_names.Count; i++)
                {
                    if (i > 0) sb.Append('&');
                    sb.Append(WWW.EscapeURL(m_names[i])).Append('=').Append(WWW.EscapeURL(m_values[i]));
                }
                return Encoding.ASCII.GetBytes(sb.ToString());
            }
        }
    }
}
